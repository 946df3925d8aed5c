/*
 * Formats typed digits into a bracketed phone layout. Non-digits are rejected by returning char 0,
 * and each accepted digit is appended with any bracket, space or hyphen that belongs at the
 * current text length. Validate rewrites both text and pos through its ref parameters and returns
 * the accepted digit.
 */
using System;
using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Validator which formats digits as a phone number.
    /// </summary>
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            if (ch < '0' || ch > '9')
                return (char)0;             
            
            int textLenght = text.Length;

            // The loop visits every index up to the current length, but only the case equal to the
            // length appends. Because pos is assigned on every pass, its final value comes from
            // that last case. Beyond length 13 no case matches, so the text stays unchanged, pos
            // ends at 14 and the digit is still returned.
            for (int i = 0; i <= textLenght; i++)
            {
                switch (i)
                {
                    // Typing 1234567890 into empty text gives (1, (12, (123) , (123) 4, (123) 45,
                    // (123) 456- and finally (123) 456-7890 at length 14.
                    case 0:
                        if (i == textLenght)
                            text = "(" + ch;
                        pos = 2;
                        break;
                    case 1:
                        if (i == textLenght)
                            text += ch;
                        pos = 2;
                        break;
                    case 2:
                        if (i == textLenght)
                            text += ch;
                        pos = 3;
                        break;
                    case 3:
                        if (i == textLenght)
                            text += ch + ") ";
                        pos = 6;
                        break;
                    // Lengths 4, 5 and 9 handle text that lacks the separator normally added at
                    // that point, so the missing bracket, space or hyphen goes in before the
                    // digit.
                    case 4:
                        if (i == textLenght)
                            text += ") " + ch;
                        pos = 7;
                        break;

                    case 5:
                        if (i == textLenght)
                            text += " " + ch;
                        pos = 7;
                        break;
                    case 6:
                        if (i == textLenght)
                            text += ch;
                        pos = 7;
                        break;
                    case 7:
                        if (i == textLenght)
                            text += ch;
                        pos = 8;
                        break;
                    case 8:
                        if (i == textLenght)
                            text += ch + "-";
                        pos = 10;
                        break;
                    case 9:
                        if (i == textLenght)
                            text += "-" + ch;
                        pos = 11;
                        break;
                    case 10:
                        if (i == textLenght)
                            text += ch;
                        pos = 11;
                        break;
                    case 11:
                        if (i == textLenght)
                            text += ch;
                        pos = 12;
                        break;
                    case 12:
                        if (i == textLenght)
                            text += ch;
                        pos = 13;
                        break;
                    case 13:
                        if (i == textLenght)
                            text += ch;
                        pos = 14;
                        break;
                }
            }
            return ch;
        }
    }
}
