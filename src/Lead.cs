/*
 * Grid row types: Lead and LeadTarget are empty, and Log is one timestamped, tagged message.
 */
using System;

namespace Obsalin
{
    public class Lead
    {
    }

    public class LeadTarget
    {
    }

    public class Log
    {
        public DateTime Time { get; set; }

        public string Tag { get; set; }

        public string Message { get; set; }
    }
}
