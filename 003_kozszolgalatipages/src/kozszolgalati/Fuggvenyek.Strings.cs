using System;

namespace kozszolgalati
{
    // Code in kozszolgalati.* that names Fuggvenyek.X reaches this class; each nested class here
    // is the class of namespace Fuggvenyek that does the work.
    public partial class Fuggvenyek
    {
        public class StringFunctions : global::Fuggvenyek.StringFunctions { }
        public class Control_Functions : global::Fuggvenyek.Control_Functions { }
        public class Design : global::Fuggvenyek.Design { }
        public class NumberAndCalculcateFuctions : global::Fuggvenyek.NumberAndCalculcateFuctions { }
        public class FileFunctions : global::Fuggvenyek.FileFunctions { }

        /// <summary>The extension methods are in kozszolgalati.Extensions; the callers of Fuggvenyek.Extensions.X reach them here.</summary>
        public static class Extensions
        {
            public static string ToStr(DateTime d, bool dateOnly = true, bool DateTime2 = false)
            {
                return global::kozszolgalati.Extensions.ToStr(d, dateOnly, DateTime2);
            }

            public static string MessageOriginal(Exception ex)
            {
                return global::kozszolgalati.Extensions.MessageOriginal(ex);
            }
        }
    }
}
