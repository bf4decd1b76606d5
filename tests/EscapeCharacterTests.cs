/*
 * Checks that every non-digit is stripped before parsing, and that text with no digit gives 0
 * rather than a parse error.
 */
using Banking_System.Model;
using Xunit;

namespace BankingSystem.Tests
{
    public class EscapeCharacterTests
    {
        [Fact]
        public void KeepsDigitsOfFormattedText()
        {
            Assert.Equal(1234567L, EscapeCharacter.Long("1,234,567"));
            Assert.Equal(12, EscapeCharacter.Integer("12 months"));
            Assert.Equal(5.5, EscapeCharacter.Double("5.5 %"));
            Assert.Equal(0L, EscapeCharacter.Long("none"));
            Assert.Equal(0, EscapeCharacter.Integer(""));
            // "." keeps its dot but has no digit, so the result is 0 rather than parsing ".".
            Assert.Equal(0, EscapeCharacter.Double("."));
        }
    }
}
