// Stand-in for Excel: an indexed property of Excel's (Range, Offset, Resize, Address), read as
// property[arguments].
using System;

namespace ExcelHost
{
    public class IndexedProperty
    {
        private readonly Func<object[], object> get;

        public IndexedProperty(Func<object[], object> get)
        {
            this.get = get;
        }

        public object this[params object[] args] => get(args);

        /// <summary>
        /// The argument at index, or null when it is left out or Type.Missing.
        /// </summary>
        internal static object Arg(object[] args, int index)
        {
            return index < args.Length ? Given(args[index]) : null;
        }

        /// <summary>
        /// The value of an optional argument, or null when it is Type.Missing.
        /// </summary>
        internal static object Given(object value)
        {
            return value is System.Reflection.Missing ? null : value;
        }
    }
}
