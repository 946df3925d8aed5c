using System;

namespace TMPro
{
    /// <summary>
    /// Example validator which only allows digits
    /// </summary>
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Validation function which validates input against a character sequence.
        /// </summary>
        /// <param name="text">Text to use for validation.</param>
        /// <param name="pos">Position in the text where additional character(s) are to be inserted.</param>
        /// <param name="ch">Character to validate and insert if valid.</param>
        /// <returns>Returns the character that was inserted if valid.</returns>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // Only ASCII '0' to '9' pass. The character is appended to the end of text whatever
            // pos is, and pos moves one ahead.
            if (ch >= '0' && ch <= '9')
            {
                text += ch.ToString();
                pos += 1;
                return ch;
            }

            // Returning char 0 rejects the character and leaves text and pos unchanged.
            return (char)0;
        }
    }
}
