using System;
using System.Reflection;

namespace Comparer.Tests
{
    /// <summary>
    /// Runs one static method of the tests in a process of its own, started from a ProgramFolder,
    /// so that the program folder the window finds (Application.ExecutablePath) is that copy.
    /// </summary>
    public static class Inside
    {
        public static int Main(string[] args)
        {
            try
            {
                typeof(Inside).Assembly.GetType(args[0]).GetMethod(args[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }
    }
}
