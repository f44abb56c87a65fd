/*
 * Checks a text box entry as a port number: the result starts successful and is marked failed with
 * a message when the text is blank, not an integer, or outside 0 to 65535.
 */
using System;
using Common;

namespace ControlLibrary
{
    public class PortTextBox : RENBEMEXTextBox
    {
        /// <summary>
        /// Giving the caller a chance to test if the state of the object is valid before proceeding
        /// </summary>
        public IOperationResult IsValid()
        {
            IOperationResult result = new OperationResult(true);
            int value;
            // Text made only of spaces counts as empty, since "  " trims to length 0.
            if (Text.Trim().Length <= 0)
            {
                result.Success = false;
                result.Message = "Port is required.";
            }
            else
            {
                if (int.TryParse(Text.ToString(), out value))
                {
                    if (value < 0 || value > 65535)
                    {
                        result.Success = false;
                        result.Message = "Port must be a value between 0 and 65535.";
                    }
                }
                else
                {
                    // Text that does not parse, such as "80a", gets the same message as numbers
                    // outside the range.
                    result.Success = false;
                    result.Message = "Port must be a value between 0 and 65535.";
                }
            }

            return result;
        }
    }
}
