using System;
using System.IO;
using System.Text;
using System.Collections;

namespace Dbasic
{
    /// <summary>
    /// The table of the program's named controls and objects.
    /// </summary>
    public class CHtControls : Hashtable
    {
    }

    /// <summary>
    /// Compares numbers when sorting.
    /// </summary>
    public class CCompareNumbers
    {
    }

    /// <summary>
    /// Helpers that the generated code calls on names and strings.
    /// </summary>
    public class Other
    {
        public Other(b4p b4p)
        {
        }

        /// <summary>
        /// The runtime name of a control: a name written module.name names its own module.
        /// </summary>
        public string FixRuntimeControlName(string name, string module)
        {
            int dot = name.IndexOf('.');
            if (dot >= 0)
            {
                module = name.Substring(0, dot);
                name = name.Substring(dot + 1);
            }
            return "_" + module + "_" + name;
        }

        public string SubString(string s, int start, int count)
        {
            return s.Substring(start, count);
        }
    }

    /// <summary>
    /// A file stream that the program closes when it ends.
    /// </summary>
    public interface IStream
    {
        void Close();
    }

    public class CStreamReader : StreamReader, IStream
    {
        public CStreamReader(string path, Encoding encoding) : base(path, encoding)
        {
        }
    }

    public class CStreamWriter : StreamWriter, IStream
    {
        public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding)
        {
        }
    }
}
