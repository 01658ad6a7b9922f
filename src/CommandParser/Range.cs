/*
 * Holds a start index and a byte count that parsers return to locate a matched reply within the
 * received data; both can be changed after construction.
 */
using System;

namespace MivaDex.StarCommandManager.CommandParser
{
    public class Range
    {
        public int Start
        {
            get
            {
                return _start;
            }

            set
            {
                _start = value;
            }
        }
        private int _start;

        public int Count
        {
            get
            {
                return _count;
            }

            set
            {
                _count = value;
            }
        }
        private int _count;

        public Range(int start, int count)
        {
            Start = start;
            Count = count;
        }
    }
}
