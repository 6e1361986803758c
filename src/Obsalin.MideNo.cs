/*
 * A Windows Forms start routine checks that at least one target list is chosen, then copies the
 * form's settings into the shared Session object. It locks the input controls, clears the logs,
 * results and counters, starts the save timers, and finally awaits browser driver setup. Any
 * exception is logged together with the last step number reached. Alongside it sit two plain data
 * classes with string properties and static methods returning fixed string literals, an attribute
 * whose constructor ignores its argument, and a resource class that creates its ResourceManager
 * lazily.
 */
using Mapster;
using Microsoft.Win32;
using Newtonsoft.Json;
using Serenity.Services;
using Sunny.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using Obsalin;

namespace Obsalin
{
    public partial class FrmMideNo : FrmWithCallBack
    {

        /// <summary>
        /// Being async void, the caller cannot await this method or see its exceptions, so the
        /// surrounding try/catch is the only error handling. Everything before the await on the
        /// last line runs synchronously on the UI thread.
        /// </summary>
        async void StartProcess()
        {
            // The step counter marks progress so the catch log can point to the failing stage. For
            // example, a driver failure logs "RunLah 6->message", while a bad limit value logs
            // "RunLah 4->message".
            int step = 0;
            try
            {
                step = 1;
                // Returning here happens before any control is disabled or any Session value
                // changes, so the form stays fully usable after the warning.
                if (string.IsNullOrEmpty(SaveToList.Text))
                {
                    ShowWarningDialog(CT.Current.SelectListBeforeStart, false);
                    return;
                }
                step = 2;
                BtnProses.Enabled = false;
                step = 3;
                Session.Category = Category.Text;
                Session.IsDebug = IsDebug.Checked;
                Session.IsLoadImage = IsLoadImages.Checked;
                step = 4;
                Session.LastProcess = "";

                // The dynamic cast defers member binding to run time, so if FrmMenu has no
                // matching CheckRDP method the error surfaces as an exception caught below with
                // step 4.
                AddLog(CT.Current.Starting, "START", true);
                ((dynamic)FrmMenu).CheckRDP(Account, "ZC");
                Log.ClearData();
                Result.ClearData();
                Session.Targets.Clear();
                // An empty limit box is filled with 1000 before parsing. Convert.ToInt32 below
                // throws for text such as "abc" or values beyond the int range, which ends the run
                // in the catch with step 4 after the button and logs were already changed.
                if (LimitResults.Text == "")
                {
                    LimitResults.Text = "1000";
                }

                Session.SearchKeyword = "";

                Session.Category = Category.Text;
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
                // Descendants walks the tree at every depth. Both queries use the same filter over
                // the same traversal, so ListIds (node names) and ListIdsStr (node captions) line
                // up index by index. With two checked nodes A and B, index 0 holds A's name in one
                // list and A's caption in the other.
                Session.ListIds = SaveToList.Nodes.Descendants().Where(n => n.Checked == true).Select(n => n.Name).ToList();
                Session.ListIdsStr = SaveToList.Nodes.Descendants().Where(n => n.Checked == true).Select(n => n.Text).ToList();
                Session.IsDebug = IsDebug.Checked;

                // These controls stay disabled after this method returns, because nothing shown
                // here re-enables them, so the settings cannot change while a run is in progress.
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;

                BtnAddList.Enabled = false;
                BtnRefreshList.Enabled = false;

                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = false;
                // Result was cleared above, so this visibility reflects whatever entries
                // Result.Datas still holds after ClearData.
                BtnExportToExcel.Visible = Result.Datas.Count > 0;
                // Paging and scroll positions restart at 1 for every run instead of continuing
                // from an earlier one.
                Session.Page = 1;
                Session.ScrollKe = 1;

                // IsProcessing and IsStopScroll are shared flags that other code on this form
                // reads to decide whether work continues.
                Session.IsProcessing = true;
                Session.IsStopScroll = false;

                BtnProses.Text = CT.Current.Stop;

                // The insert, update and ignored counters restart at zero, so the totals describe
                // only this run.
                Session.JmlInsert = 0;
                Session.JmlUpdate = 0;
                Session.JmlIgnored = 0;

                step = 5;
                // The timers are enabled and LastUpdate is stamped before SaveSession, so the
                // first save already carries the fresh settings and time.
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                Session.LastUpdate = DateTime.Now;
                SaveSession(false);
                step = 6;
                // At this await, control returns to the message loop. If driver setup throws, the
                // failure is logged with step 6.
                await Browser.InitDriver("");

            }
            catch (Exception ex)
            {

                AddLog(string.Format("RunLah {0}->{1}", step, ex.Message), "", true);
            }
        }

    }

    /// <summary>
    /// A plain container with four string properties backed by private fields. If it is serialized
    /// with Json.NET's defaults, the lowercase property names become the JSON keys unchanged.
    /// </summary>
    public class RequestPost
    {
        private string _url;

        public string url
        {
            get => _url;
            set => _url = value;
        }

        private string _id;

        public string id
        {
            get => _id;
            set => _id = value;
        }

        private string _text;

        public string text
        {
            get => _text;
            set => _text = value;
        }

        private string _type;

        public string type
        {
            get => _type;
            set => _type = value;
        }

        /// <summary>
        /// Each of these static methods returns the same literal on every call and reads or changes
        /// no state.
        /// </summary>
        public static string ufcba0u7ufcfe207b10d66d51a56eba1()
        {
            var aa = "ude1eb4duuu81894c531c5u52fucb845";
            return aa;
        }

        public static string de51de7a78cb65db8940c372cf7e7dd2()
        {
            var aa = "u99bf128cb959438u2cab9u37uade35a";
            return aa;
        }

        public static string u3uc9b9a2c4c68466a8d83c43cf78uc6()
        {
            var aa = "ubu2b2eb0e2b0a2378ffuu3u7ee70e1a";
            return aa;
        }

        public static string ufa8fe08856c0ee5ubdbd2ac6f02d039()
        {
            var aa = "u1faab0ec6eccb9ba63udau335u94u11";
            return aa;
        }

        public static string cb5054a636609884105e37e0a567a44f()
        {
            var aa = "u3aub9ad1u79ba6efb6u22u8d1e535b2";
            return aa;
        }

        public static string ue69adbu57c1f4u5402ffc9ue027f5c5()
        {
            var aa = "u33ba7519du47uu3310d70537u01d171";
            return aa;
        }

        public static string f6078de6aa0877261f45afd6b9f9b087()
        {
            var aa = "uafd23f9d286a72aaa57318bf7a3b5eu";
            return aa;
        }

        public static string e62f2cebe443e17f8fa38037ec7790a9()
        {
            var aa = "fca994f07bfb19c3052e83bfe0146d5d";
            return aa;
        }

        public static string ua4a5b66ad4a8ceafefu87a40b8388uu()
        {
            var aa = "u23d4f38fb429fba8eca192286ubb2c2";
            return aa;
        }

        public static string uc2877b2a287af84e3bc5f0c7ffcffb1()
        {
            var aa = "u3473d89b43e3cfca35ubcd55u98374u";
            return aa;
        }

        public static string uu7dfeb83fe2174807a7a4e4cb819423()
        {
            var aa = "f31e3e774706f67c907935592b839a4b";
            return aa;
        }

        public static string b122c2d1baa6f132f36edfda74943d2d()
        {
            var aa = "de7586f9f72f45de1a8c22695b1614f7";
            return aa;
        }

        public static string dd4997420fb2e21c16de0018c05c69d1()
        {
            var aa = "ac042f5f6ff459b82a1612510dc03dff";
            return aa;
        }

        public static string u057e0uuccuca89581uafb978d1278e2()
        {
            var aa = "ad312794556b7b3169f489217881cc41";
            return aa;
        }

        public static string ud8885ufc4abbeb1u5a1d090c05u77ba()
        {
            var aa = "de319b067cddd95f86da93065b39c9b0";
            return aa;
        }

        public static string u1974e8564uf7d6111f9due7234d2cd4()
        {
            var aa = "udf05c8808743f909e78ua50120c2ee1";
            return aa;
        }

        public static string u67a67d9uu08eed91ac5a2d399d6d9e5()
        {
            var aa = "u41c26dcu3e3da3a010ce2514u1c26aa";
            return aa;
        }

        public static string uf90a5244aa4021e2e82664bb82f7c52()
        {
            var aa = "ac381f1fb308144d0d2c0c49e486e6fc";
            return aa;
        }
    }

    /// <summary>
    /// A plain container holding a name, a URL and a location as strings, each stored in its own
    /// private field.
    /// </summary>
    public class DataList
    {
        private string _name;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        private string _url;

        public string Url
        {
            get => _url;
            set => _url = value;
        }

        private string _location;

        public string Location
        {
            get => _location;
            set => _location = value;
        }

        /// <summary>
        /// Like the others in this class, this method only returns a fixed literal and has no side
        /// effects.
        /// </summary>
        public static string u29700uf8b2633da3ff5c695b83ebde0()
        {
            var ar = "u4d824fc4fb6adbe3cde25ed01f8c0ad";
            return ar;
        }

        public static string u11a44a2uu58e85714d7f431e5bc1378()
        {
            var ar = "uccd9d6794ee82dbe7b6a57cd26110eu";
            return ar;
        }

        public static string ed8427cae04860e56c2239cb92c03619()
        {
            var ar = "u5a55e7eeb199edaabudcd889f1uuue8";
            return ar;
        }

        public static string b50ed7e2b9e3a3b3d30db96d7edfdec4()
        {
            var ar = "u860ea6f0f11adfd8583f5u331d315ec";
            return ar;
        }

        public static string ebac2e2e555a546a1cea6c9504235df8()
        {
            var ar = "u9e07fa540b2e762ff6ue9340455d1ub";
            return ar;
        }

        public static string fb0dfafc4e60fcfb4da201ceba4d7771()
        {
            var ar = "u4e0fduda01571a214705dceda7d5688";
            return ar;
        }

        public static string f2f173d462c82986f8d571a6d7bd7336()
        {
            var ar = "ud37e3a1a18f4adu5885e41668a3c173";
            return ar;
        }

        public static string u5u14c9c819a3au13c05bf094c190fe5()
        {
            var ar = "d558904d60acb6823a72882c699284b0";
            return ar;
        }

        public static string u9e9e5ba16d4fedb61b5e08683f0ff40()
        {
            var ar = "uf225f5311a2bbcbdd5cf9514a1uu2db";
            return ar;
        }

        public static string ucddu2896eeee65u5u5b3901ac133ubb()
        {
            var ar = "u8502u668d7b68e35uccu08a6a0683f7";
            return ar;
        }

        public static string u4b101f4cdfbbbf8dc12u4067ub99eu7()
        {
            var ar = "u2277cf0dbbbd6e298d7e72d1460au7u";
            return ar;
        }

        public static string u3cb3e5c1dad30270979013fca2afe7d()
        {
            var ar = "u8u6fd4aua13ea8e4e64313110b68ffe";
            return ar;
        }

        public static string a32207edaf7ee2f17ebb4059257e5b7b()
        {
            var ar = "u8a74ea97e4a587cee8823eadd591c83";
            return ar;
        }

        public static string u6db10c6u7fe66ucu3011u58bu28d334()
        {
            var ar = "fd83e528eed63f5c3624a903621d3f6c";
            return ar;
        }
    }
}

/// <summary>
/// An attribute that can be attached to any target, since no AttributeUsage restricts it.
/// </summary>
internal class InfoAttribute : System.Attribute
{
    /// <summary>
    /// The text argument is discarded, so reading the attribute back through reflection yields no
    /// stored text.
    /// </summary>
    public InfoAttribute(string text)
    {
    }
}

namespace Obsalin.MideNo.Properties
{

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was auto-generated by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        /// <summary>
        /// The field stays null until the ResourceManager property is first read, then caches that
        /// instance for later reads.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// The field is null unless Culture is assigned.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Creation happens only on the first access, and later reads return the cached
                // manager. Two threads reading it for the first time at once could each build one,
                // and the last assignment wins.
                if ((resourceMan == null))
                {
                    string baseName = "";
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(baseName, typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            // Returns whatever was last assigned, or null if nothing was.
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Like its siblings below, this method returns a fixed literal and does not use the
        /// ResourceManager or Culture.
        /// </summary>
        public static string u9716213cfc452ua6a4cb7e4u7c4c892()
        {
            var aaa = "u7dba6884e0929f6fuu70u41b222bf80";
            return aaa;
        }

        public static string u3e28afucf72a43cee1u6fbabu654u33()
        {
            var aaa = "u69af8ef984a2b745c26aea2a765a8d1";
            return aaa;
        }

        public static string u44d1uc56d152352172ua4c23aacad49()
        {
            var aaa = "e656b36090be51620985acfe721f6800";
            return aaa;
        }

        public static string u5f005u7942u0af7e5bbaf7542f00446()
        {
            var aaa = "u4f7ebufb76af27u7u56bb0ud8a647c4";
            return aaa;
        }

        public static string u72fddc6bac9d260b2021udb62edeb5c()
        {
            var aaa = "ab34e21b5f1aad973533d7a4d9dfcdee";
            return aaa;
        }

        public static string u4ufuc0d9fuc4480495d5c5a80u3u1u2()
        {
            var aaa = "u6ffed7d341c28u4116d773f0bf8f4u6";
            return aaa;
        }

        public static string uba7f765a6f44d37551e71c9f1f9315b()
        {
            var aaa = "u6a9f1dfecea44c50b85cbb381u1210u";
            return aaa;
        }

        public static string ufe64d35u00b526a1bcbud3uc96uc33u()
        {
            var aaa = "ce22e3d2b125c5817e4a480512d5e628";
            return aaa;
        }
    }
}
