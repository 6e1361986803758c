/*
 * Holds the program's adjustable options: a phone format and phone-prefix filter, a username and
 * password, a flag for keeping only records that have a phone, three Min/Max integer pairs for the
 * list, next-page and detail stages, and a URL filter string. Every default comes from the
 * parameterless constructor.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using Newtonsoft.Json;
using File = System.IO.File;
using AngleSharp.Dom;
using System.IO;
using System.Security.AccessControl;
using System.Runtime.CompilerServices;
using static Obsalin.IndonetworkUser;
using WebView2.DevTools.Dom;
using Z.ExtensionMethods;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Mapster;

namespace Obsalin;

public class AppSettings
{
    public string PhoneFormat { get; set; }

    public string FilterPhoneInitial { get; set; }

    public string Username { get; set; }

    public string Password { get; set; }

    public bool IsSaveOnlyHasPhone { get; set; }

    public int IntervalListMin { get; set; }

    public int IntervalListMax { get; set; }

    public int IntervalNextPageMin { get; set; }

    public int IntervalNextPageMax { get; set; }

    public int IntervalDetailMin { get; set; }

    public int IntervalDetailMax { get; set; }

    public string FilterUrls { get; set; }

    /// <summary>
    /// Each property except Username and Password gets its default by passing a literal through
    /// Module1.SERT; the credentials are set straight to empty strings.
    /// </summary>
    public AppSettings()
    {
        PhoneFormat  = Module1.SERT("");
        FilterPhoneInitial = Module1.SERT("");
        Username = "";
        Password = "";
        IsSaveOnlyHasPhone = Module1.SERT(false);
        // Each of the three interval pairs defaults to Min 1 and Max 5, so every default Min is
        // below its Max.
        IntervalListMin = Module1.SERT(1);
        IntervalListMax = Module1.SERT(5);
        IntervalNextPageMin = Module1.SERT(1);
        IntervalNextPageMax = Module1.SERT(5);
        IntervalDetailMin = Module1.SERT(1);
        IntervalDetailMax = Module1.SERT(5);
        FilterUrls = Module1.SERT("");

    }
}
