/*
 * Small helpers that share no state: a letter-and-round label for a 1-based number, the message
 * text for a licence-server status code, and starting the calculator.
 */
using System.Diagnostics;

namespace QuateRen_Core.Utils
{
    public static class Utils
    {
        /// <summary>
        /// 1 gives "A", 26 gives "Z", 27 gives "A1", up to 260 ("Z9").
        /// </summary>
        public static string convertNumberToTextName(int number)
        {
            // Example: 53 gives round 52 / 26 = 2 and letter index 52 % 26 = 0, so "A2"; 261 gives
            // "A10", because round keeps counting past 9.
            int round = (number - 1) / 26;
            return ((char)('A' + (number - 1) % 26)).ToString() + (round > 0 ? round.ToString() : "");
        }

        /// <summary>
        /// The message for a status of the licence server; 3 to 5 hold {0} for the number of files.
        /// </summary>
        public static string GetStatusLicenseOpenFileErrorName(int status)
        {
            // Any status other than 1 to 8 and 99, including 0 and negative values, gets the
            // default refusal message; 99 matches the no-connection status that ApiResult
            // describes.
            switch (status)
            {
                case 1:
                    return "The license is not valid.";
                case 2:
                    return "The license has expired.";
                case 3:
                    return "The license may open {0} files and has no files left.";
                case 4:
                    return "This file has been opened on {0} machines, the most it allows.";
                case 5:
                    return "This file may be opened {0} times and has no openings left.";
                case 6:
                    return "This file was not made for this license.";
                case 7:
                    return "The exam could not be saved: no file key was given.";
                case 8:
                    return "The file could not be read: it is damaged or its key is wrong.";
                case 99:
                    return "Cannot connect to the license server. Please check your network connection.";
                default:
                    return "The license server refused the request.";
            }
        }

        public static void OpenCalculatorApp()
        {
            // Starts the process and returns without waiting for it.
            Process.Start("calc.exe");
        }
    }
}
