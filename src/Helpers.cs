/*
 * Small shared helpers: a limit constant, a pass-through generic, console debug output, ordinal
 * substring cutting and a depth-first walk over tree nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public static class Constant
    {
        public const int Limit10 = 10;
    }

    public static class Module1
    {
        public static T SERT<T>(T value)
        {
            // Returns its argument unchanged.
            return value;
        }
    }

    public static class App
    {
        public static List<Form> TranslateForms { get; } = new List<Form>();

        public static void Debug(string message, string tag = "")
        {
            // Prints, for example, "14:05:09 tag message". An empty tag leaves two spaces between
            // the time and the message.
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {tag} {message}");
        }
    }

    public static class StringHelper
    {
        public static string Left(string text, int length)
        {
            // Asking for more than the text holds gives the whole text, so Left("abc", 5) is
            // "abc". A negative length throws.
            return text.Substring(0, Math.Min(length, text.Length));
        }

        public static string Right(string text, int length)
        {
            // Right("abcdef", 2) starts at 6 - 2 = 4, giving "ef".
            return text.Substring(text.Length - Math.Min(length, text.Length));
        }

        public static string GetBetween(string text, string start, string end)
        {
            int from = text.IndexOf(start, StringComparison.Ordinal);
            // The end is searched only after the start marker, so identical markers work.
            // GetBetween("a[b]c", "[", "]") finds 1, then 3, and gives "b".
            int to = from < 0 ? -1 : text.IndexOf(end, from + start.Length, StringComparison.Ordinal);
            // If either marker is missing, the result is an empty string.
            return to < 0 ? "" : text.Substring(from + start.Length, to - from - start.Length);
        }
    }

    public static class TreeNodeExtensions
    {
        public static IEnumerable<TreeNode> Descendants(this TreeNodeCollection nodes)
        {
            // Pre-order: each node comes before its children, through every depth.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Descendants()));
        }
    }
}
