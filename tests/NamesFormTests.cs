/*
 * Calls NamesForm's static helpers directly to check output-name patterns built from one or two
 * file names, and the removal of the characters \ / : * ? " < > | from a name.
 */
using System;
using Xunit;

namespace Comparer.Tests
{
    public class NamesFormTests
    {
        [Fact]
        public void OutputNamePatternsAndInvalidCharacters()
        {
            // %fs gives the name without extension and %ff the full name, so "%fs_%ff" on
            // notes.txt yields "notes_notes.txt". A pattern with no tokens is returned unchanged.
            Assert.Equal("notes_notes.txt", NamesForm.CheckVariables("notes.txt", "%fs_%ff"));
            Assert.Equal("a-b.txt", NamesForm.CheckVariables("a.txt", "b.txt", "%f1s-%f2f"));
            Assert.Equal("out" + DateTime.Now.ToString("yyyy"), NamesForm.CheckVariables("a.txt", "out%df(yyyy)"));
            Assert.Equal("output", NamesForm.CheckVariables("a.txt", "b.txt", "output"));
            Assert.Equal("abcdefghij", NamesForm.ReplaceInvalidChars("a\\b/c:d*e?f\"g<h>i|j"));
        }
    }
}
