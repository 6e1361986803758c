/*
 * Holds the interface texts, one string per caption or message, each set to its English wording in
 * the constructor and read through the single shared CT.Current instance that BaseConfig creates.
 */
using Sunny.UI;

namespace Obsalin
{
    public class CT : BaseConfig<CT>
    {
        public string Options { get; set; }

        public string Filters { get; set; }

        public string Login { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string IsSaveOnlyHasPhone { get; set; }

        public string Interval { get; set; }

        public string GetList { get; set; }

        public string NextPage { get; set; }

        public string GetDetail { get; set; }

        public string Seconds { get; set; }

        public string FilterBlockedUrls { get; set; }

        public string ResetDefault { get; set; }

        public string PhoneInitial { get; set; }

        public string SelectListBeforeStart { get; set; }

        public string Starting { get; set; }

        public string Stop { get; set; }

        /// <summary>
        /// The tests compare against CT.Current values rather than literal text, so changing a
        /// wording here keeps them passing.
        /// </summary>
        public CT()
        {
            Options = "Options";
            Filters = "Filters";
            Login = "Login";
            Username = "Username";
            Password = "Password";
            // Despite its name this is a caption string, not a flag.
            IsSaveOnlyHasPhone = "Save only results that have a phone number";
            Interval = "Interval";
            GetList = "Get list";
            NextPage = "Next page";
            GetDetail = "Get detail";
            Seconds = "seconds";
            FilterBlockedUrls = "Blocked URLs (one a line)";
            ResetDefault = "Reset to default";
            // The options dialog appends this after its phone prefix preview, as
            // PrefixPreviewResetAndEmptyInterval expects.
            PhoneInitial = "(phone prefixes kept)";
            // StartWithNoListCheckedOnlyWarns expects this exact warning when Start is pressed
            // with no list checked.
            SelectListBeforeStart = "Select a list before you start.";
            Starting = "Starting...";
            // The start button is expected to show this text while a run is going.
            Stop = "Stop";
        }
    }
}
