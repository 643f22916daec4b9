/*
 * Event arguments that carry a single typed value, which is set at construction and exposed
 * read-only through Arg.
 */
using System;

namespace VelroVia.Util
{
    public class EventArgs<T> : EventArgs
    {
        #region Private Members
        private T _arg;
        #endregion

        public EventArgs(T arg)
        {
            _arg = arg;
        }

        #region Public Properties
        public T Arg
        {
            get { return _arg; }
        }
        #endregion
    }
}
