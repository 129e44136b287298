/*
 * Holds the shared data types and process-wide static state of the typing tutor, plus a set of
 * helpers used by its WPF views. LessonList keeps the lesson lists and the current selection.
 * Assigning SetNewSelectedLessonID picks the lesson from Lessons or EssayLessons by comparing the
 * ID with FirstEssayId, then zeroes the counters in TypingReport and WorkbookViewModel, so both
 * lists and FirstEssayId must be filled before a lesson is selected. GlobalExtensionMethod offers
 * key naming, on-screen key highlighting, Uid search through the visual tree, word-based and
 * edit-distance accuracy scoring into TypingResult, machine identification through WMI, hashing
 * and character substitution, and a file logger that other helpers call on failure. WorkbookDTO
 * bundles the settings, timers and controls that one typing session works with.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Typing.Master.Core
{
    /// <summary>
    /// One lesson record. LessonList tests ContentType against "C", "W" and "P", and treats a null
    /// or empty Chapter as an essay lesson.
    /// </summary>
    public class LessonsData
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int Lesson { get; set; }
        public string Chapter { get; set; }
        public string Content { get; set; }
        public int TotalTime { get; set; }
        public string ContentType { get; set; }
        public string Character { get; set; }
    }
   
    /// <summary>
    /// Process-wide error counter that LessonList zeroes whenever a new lesson is selected.
    /// </summary>
    public static class WorkbookViewModel
    {
        public static int WrongCount { get; set; }
    }
    //User Detail
    public class UserDetail
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Completed { get; set; }
    }
    //Language Content
    public class LanguageContent
    {
        public int ID { get; set; }
        public string Key { get; set; }
        public string English { get; set; }
        public string NativeLanguage { get; set; }
    }
    public class SystemInfo
    {
        public int ID { get; set; }
        public string SystemKey { get; set; }
        public string UserKey { get; set; }
    }
    public static class LessonList
    {
        public static string SelectedGameChar { get; set; }
        public static int FirstEssayId { get; set; }
        /// <summary>
        /// Stores the requested ID even when no lesson in either list has that ID.
        /// </summary>
        private static int _setNewSelectedLessonID;
        /// <summary>
        /// Assigning an ID looks up the lesson and resets the session state. Reading returns the
        /// last assigned ID, which can differ from SelectedLesson.ID when the lookup found nothing.
        /// </summary>
        public static int SetNewSelectedLessonID
        {
            set
            {
                _setNewSelectedLessonID = value;
                IsLessonOver = false;
                // IDs below FirstEssayId are searched in Lessons and all others in EssayLessons.
                // For example, with FirstEssayId = 100, ID 42 is taken from Lessons and ID 100
                // from EssayLessons.
                if (value < FirstEssayId)
                {
                    // When the ID is absent from the chosen list, SelectedLesson keeps its
                    // previous value, but the lesson-over flag and the counters are still reset.
                    if (Lessons.Exists(o => o.ID == value))
                        SelectedLesson = Lessons.Find(o => o.ID == value);
                }
                else
                {
                    if (EssayLessons.Exists(o => o.ID == value))
                        SelectedLesson = EssayLessons.Find(o => o.ID == value);
                }
                Reset();
            }
            get { return _setNewSelectedLessonID; }
        }
        public static LessonsData SelectedLesson { get; set; }
        public static bool HasLessonAccess
        {
            // Without permission, only lessons whose ID is at most FirstEssayId are open, so the
            // first essay is included. Reading this before any lesson is selected throws, because
            // SelectedLesson is dereferenced.
            get { return GlobalVariable.HasPermission || SelectedLesson.ID <= FirstEssayId; }
        }
        /// <summary>
        /// These three flags read SelectedLesson, so a lesson must be selected first. A ContentType
        /// other than "C", "W" or "P" makes all three false.
        /// </summary>
        public static bool IsCharContentType
        {
            get { return !string.IsNullOrEmpty(SelectedLesson.ContentType) && SelectedLesson.ContentType == "C"; }
        }
        public static bool IsWordsContentType
        {
            get { return !string.IsNullOrEmpty(SelectedLesson.ContentType) && SelectedLesson.ContentType == "W"; }
        }
        public static bool IsParagraphContentType
        {
            get { return !string.IsNullOrEmpty(SelectedLesson.ContentType) && SelectedLesson.ContentType == "P"; }
        }
        public static bool IsEssayLesson
        {
            // Decides by an empty Chapter rather than by the FirstEssayId range that the setter
            // uses.
            get { return string.IsNullOrEmpty(SelectedLesson.Chapter); }
        }
        public static bool IsLessonOver { get; set; }
        /// <summary>
        /// Zeroes the typed-word count and the error count shared with the typing views. Every
        /// assignment to SetNewSelectedLessonID calls it.
        /// </summary>
        private static void Reset()
        {
            TypingReport.TotalWordTyped = 0;
            WorkbookViewModel.WrongCount = 0;
        }
        /// <summary>
        /// Essay lessons have no Chapter, so for them this yields only the label prefix.
        /// </summary>
        public static string LessonName { get { return "Lesson : " + SelectedLesson.Chapter; } }

        /// <summary>
        /// Both lists start empty, so selecting before they are loaded leaves SelectedLesson null.
        /// </summary>
        public static List<LessonsData> Lessons { get; set; } = new List<LessonsData>();
        public static List<LessonsData> EssayLessons { get; set; } = new List<LessonsData>();
    }
    public class MiniSummary
    {
        public string RequiredChar { get; set; }
        public string PressedChar { get; set; }
    }
    /// <summary>
    /// Static values shared by every window. A value set in one place is seen everywhere until it
    /// is reassigned.
    /// </summary>
    public static class GlobalVariable
    {
        public static bool IsLoad { get; set; }
        public static int SelectedLesson { get; set; }
        public static bool HasPermission { get; set; }
        public static string CharTime { get; set; }
        public static string WordTime { get; set; }
        public static string EssayTime { get; set; }
        public static bool IsEnglishOn { get; set; }
        public static string SelectedCapter { get; set; }
        public static int? SelectedTime { get; set; }
        public static string ConsumedTime { get; set; }
        public static double TimeForCalculation { get; set; }
    }
    public static class GlobalExtensionMethod
    {
        public static double Width { get; set; }
        public static double Height { get; set; }
        private const string FILE_PATH = @"C:\Logs\Typing-Log.txt";
        private const string ToBeFilledMessage = "to be filled by";
        /// <summary>
        /// A new brush is built on each read, so a caller can change or animate it without
        /// affecting other users.
        /// </summary>
        public static SolidColorBrush BackgroundColor
        {
            get
            {
                return new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFECF2DE"));
            }
        }
        /// <summary>
        /// Builds a '|'-separated key name. Held Shift and Alt keys come first, in the fixed order
        /// LeftShift, RightShift, LeftAlt, RightAlt, followed by the pressed key. For example, A
        /// pressed with left Shift held gives "LeftShift|A". ResetButtonColor splits names in this
        /// same format.
        /// </summary>
        public static string GetKey(this KeyEventArgs e)
        {
            var key = new StringBuilder();

            var lstate = e.KeyboardDevice.GetKeyStates(Key.LeftShift);
            var rstate = e.KeyboardDevice.GetKeyStates(Key.RightShift);
            var laltstate = e.KeyboardDevice.GetKeyStates(Key.LeftAlt);
            var raltstate = e.KeyboardDevice.GetKeyStates(Key.RightAlt);

            if ((lstate & KeyStates.Down) > 0)
            {
                key.Append($"{Key.LeftShift}|");
            }

            if ((rstate & KeyStates.Down) > 0)
            {
                key.Append($"{Key.RightShift}|");
            }

            if ((laltstate & KeyStates.Down) > 0)
            {
                key.Append($"{Key.LeftAlt}|");
            }

            if ((raltstate & KeyStates.Down) > 0)
            {
                key.Append($"{Key.RightAlt}|");
            }

            // A modifier pressed on its own is already listed through its down state, so it is not
            // appended a second time.
            if (e.Key != Key.LeftShift
                && e.Key != Key.RightShift
                && e.Key != Key.LeftAlt
                && e.Key != Key.RightAlt)
            {
                key.Append($"{e.Key}");
            }

            // Removes the trailing separator left when only modifiers were appended. For example,
            // "LeftShift|" becomes "LeftShift".
            var k = key.ToString().TrimEnd('|');

            // On the key-up of a lone modifier, nothing is down and nothing is appended, so the
            // result is "None".
            return string.IsNullOrEmpty(k) ? "None" : k;
        }
        /// <summary>
        /// Accepts any string that ColorConverter understands, such as "#AARRGGBB" or a color name.
        /// An unrecognised string throws.
        /// </summary>
        public static SolidColorBrush BackgroundColorFun(string color)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(color));
        }

        /// <summary>
        /// Each read returns a new 500 ms animation toward red. AutoReverse plays it back, so one
        /// flash lasts about a second and ends on the starting color.
        /// </summary>
        public static ColorAnimation Animation
        {
            get
            {
                ColorAnimation animation = new ColorAnimation();
                animation.To = Colors.Red;
                animation.Duration = TimeSpan.FromMilliseconds(500);

                animation.AutoReverse = true;
                return animation;
            }
        }

        /// <summary>
        /// Counts the pieces between single spaces after trimming the end. An empty document still
        /// yields 1, because splitting an empty string gives one empty piece.
        /// </summary>
        public static int WordsLength(this RichTextBox richTextBox)
        {
            return richTextBox.Text().TrimEnd().Split(' ').Length;
        }
        /// <summary>
        /// Uses five characters per word with integer division. For example, 23 characters give 4
        /// words.
        /// </summary>
        public static int WordsLength(this string text)
        {
            return text.TrimEnd().Length / 5;
        }

        /// <summary>
        /// TrimEnd removes the paragraph break that a whole-document TextRange ends with, together
        /// with any trailing spaces.
        /// </summary>
        public static int CharLength(this RichTextBox richTextBox)
        {
            return richTextBox.Text().TrimEnd().Length;
        }

        public static string Text(this RichTextBox richTextBox)
        {
            return
                new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd)
                    .Text;
        }
        /// <summary>
        /// Appends the text as a new paragraph and returns the same document, so calls can be
        /// chained.
        /// </summary>
        public static System.Windows.Documents.FlowDocument AddContent(this System.Windows.Documents.FlowDocument flowDocument, string content)
        {
            flowDocument.Blocks.Add(new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(content)));

            return flowDocument;
        }

        /// <summary>
        /// value is a '|'-separated list of element names, as produced by GetKey. Each name is
        /// looked up in the panel's name scope and repainted with brush when it is a UserControl.
        /// Names that are not found, or that are not UserControls, are skipped.
        /// </summary>
        public static void ResetButtonColor(this string value, StackPanel sp, System.Windows.Media.Brush brush)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var valueArrray = value.Split('|');
                foreach (var item in valueArrray)
                {
                    SetButtonColor(sp.FindName(item), brush);
                }
            }
        }
        private static void SetButtonColor(object value, System.Windows.Media.Brush brush)
        {
            var keyTemp = value as UserControl;
            if (keyTemp != null)
            {
                keyTemp.Background = brush;
            }
        }
        /// <summary>
        /// Uses the same name lookup as ResetButtonColor, but each matching key flashes through
        /// Animation instead of taking a fixed brush.
        /// </summary>
        public static void ResetButtonColor_v2(string value, StackPanel sp, System.Windows.Media.Brush brush)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var valueArrray = value.Split('|');
                foreach (var item in valueArrray)
                {
                    SetButtonColor_v2(sp.FindName(item));
                }
            }
        }
        private static void SetButtonColor_v2(object value)
        {
            var keyTemp = value as UserControl;
            if (keyTemp != null)
            {
                // Replaces the current brush with a new one of the same color before animating,
                // because a frozen brush, such as one from resources, cannot be animated. ToString
                // gives the "#AARRGGBB" form only for a solid-color brush.
                keyTemp.Background = BackgroundColorFun(keyTemp.Background.ToString());

                // SnapshotAndReplace makes this flash take over from any animation already running
                // on the property.
                keyTemp.Background.BeginAnimation(SolidColorBrush.ColorProperty, Animation, HandoffBehavior.SnapshotAndReplace);
            }
        }

        #region Calculate Accuracy having Continuous text

        // Levenshtein Distance algorithm
        private static int LevenshteinDistance(string a, string b)
        {
            // dp[i, j] holds the edit distance between the first i characters of a and the first j
            // characters of b. Row and column zero hold the cost of inserting or deleting
            // everything.
            int[,] dp = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++) dp[i, 0] = i;
            for (int j = 0; j <= b.Length; j++) dp[0, j] = j;

            for (int i = 1; i <= a.Length; i++)
            {
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = (a[i - 1] == b[j - 1]) ? 0 : 1;
                    // Takes the cheapest of a deletion, an insertion or a substitution, where a
                    // substitution is free when the characters match. For example, "cat" against
                    // "cut" ends at 1, and "abc" against "" ends at 3.
                    dp[i, j] = Math.Min(Math.Min(dp[i - 1, j] + 1, dp[i, j - 1] + 1), dp[i - 1, j - 1] + cost);
                }
            }
            return dp[a.Length, b.Length];
        }

        // Accuracy Calculation for Continuous Text
        public static double CalculateAccuracyUsingLevenshtein(string original, string typed)
        {
            // Trimming first means leading and trailing spaces never count as edits.
            original = original.Trim();
            typed = typed.Trim();

            int levenshteinDistance = LevenshteinDistance(original, typed);
            int maxLength = Math.Max(original.Length, typed.Length);

            // The distance never exceeds the longer length, so the result lies between 0 and 100.
            // For example, "hello" against "helo" has distance 1 over length 5, which gives 80.
            double accuracy = (1.0 - (double)levenshteinDistance / maxLength) * 100;

            return Math.Max(accuracy, 0);  // To avoid negative accuracy, return 0 if negative.
        }


        #endregion

        /// <summary>
        /// Compares words strictly by position and with case sensitivity. One skipped word
        /// therefore shifts every later word, and each of them is marked Incorrect.
        /// </summary>
        public static TypingResult CheckAccuracy(string expectedText, string typedText)
        {
            TypingResult result = new TypingResult
            {
                Errors = new List<WordError>(),
                CommonMistakes = new Dictionary<string, int>()
            };

            // Split both texts into words
            string[] expectedWords = expectedText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // RemoveEmptyEntries ignores runs of spaces. Only spaces split words, so tabs and line
            // breaks stay inside them.
            string[] typedWords = typedText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            result.TotalWords = expectedWords.Length;
            int correctWords = 0;

            // Compare words at each position
            for (int i = 0; i < Math.Min(expectedWords.Length, typedWords.Length); i++)
            {
                if (expectedWords[i] == typedWords[i])
                {
                    correctWords++;
                }
                else
                {
                    result.IncorrectWords++;
                    result.Errors.Add(new WordError
                    {
                        Position = i,
                        Expected = expectedWords[i],
                        Typed = typedWords[i],
                        ErrorType = "Incorrect"
                    });

                    // Track common mistakes
                    string mistakeKey = $"{expectedWords[i]} -> {typedWords[i]}";
                    // Tallies each "expected -> typed" pair, so repeating the same slip raises one
                    // entry instead of adding a new one.
                    if (!result.CommonMistakes.ContainsKey(mistakeKey))
                        result.CommonMistakes[mistakeKey] = 0;
                    result.CommonMistakes[mistakeKey]++;
                }
            }

            // Check for missing or extra words
            if (expectedWords.Length > typedWords.Length)
            {
                result.MissingWords = expectedWords.Length - typedWords.Length;
                for (int i = typedWords.Length; i < expectedWords.Length; i++)
                {
                    result.Errors.Add(new WordError
                    {
                        Position = i,
                        Expected = expectedWords[i],
                        Typed = "",
                        ErrorType = "Missing"
                    });
                }
            }
            else if (typedWords.Length > expectedWords.Length)
            {
                result.ExtraWords = typedWords.Length - expectedWords.Length;
                for (int i = expectedWords.Length; i < typedWords.Length; i++)
                {
                    result.Errors.Add(new WordError
                    {
                        Position = i,
                        Expected = "",
                        Typed = typedWords[i],
                        ErrorType = "Extra"
                    });
                }
            }

            result.CorrectWords = correctWords;
            // Accuracy is correct words over expected words, rounded to two decimals. For example,
            // 7 of 8 gives 87.5. Extra typed words do not lower it.
            result.Accuracy = Math.Round((double)correctWords / expectedWords.Length * 100, 2);

            return result;
        }

        /// <summary>
        /// Depth-first search that tests parent itself first, then its visual children, then its
        /// logical children, and returns the first element of type T whose Uid matches. Visual
        /// children are read only from Visual nodes, because VisualTreeHelper accepts nothing else.
        /// The logical pass reaches elements linked only through the logical tree.
        /// </summary>
        public static T FindByUid<T>(DependencyObject parent, string uid) where T : DependencyObject
        {
            // Check if the current element has the matching Uid
            if (parent is T element && GetUid(parent) == uid)
            {
                return element;
            }
            else
            {
                // Recursively search child elements (visual tree)
                for (int i = 0; parent is Visual && i < VisualTreeHelper.GetChildrenCount(parent); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                    var found = FindByUid<T>(child, uid);
                    if (found != null)
                        return found;
                }

                // Recursively search logical tree as fallback
                if (parent is FrameworkElement fe)
                {
                    foreach (object logicalChild in LogicalTreeHelper.GetChildren(fe))
                    {
                        if (logicalChild is DependencyObject logicalChildElement)
                        {
                            var found = FindByUid<T>(logicalChildElement, uid);
                            if (found != null)
                                return found;
                        }
                    }
                }
                return null; // Not found
            }
        }
        //Simplified method to get the Uid of an element 
        private static string GetUid(DependencyObject element)
        {
            // Nodes that are not FrameworkElements give null, so they never match a non-null uid.
            return (element as FrameworkElement)?.Uid;
        }

        // Alternative for non-generic context
        public static FrameworkElement FindByUid(DependencyObject parent, string uid)
        {
            return FindByUid<FrameworkElement>(parent, uid);
        }

        /// <summary>
        /// Breadth-first search over visual descendants only. parent itself is never tested, and
        /// shallower matches are found before deeper ones.
        /// </summary>
        public static FrameworkElement FindElementByUid(this DependencyObject parent, string uid)
        {
            // Use a queue to perform breadth-first search
            foreach (var root in GetAllChildren(parent))
            {
                if (root is FrameworkElement element && element.Uid == uid)
                {
                    return element;
                }
            }
            return null;
        }

        private static IEnumerable<DependencyObject> GetAllChildren(DependencyObject parent)
        {
            if (parent == null) yield break;

            var queue = new Queue<DependencyObject>();
            queue.Enqueue(parent);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                var childrenCount = VisualTreeHelper.GetChildrenCount(current);
                for (int i = 0; i < childrenCount; i++)
                {
                    var child = VisualTreeHelper.GetChild(current, i);
                    // Each child is yielded as soon as it is found, so the search stops walking
                    // the tree once the caller finds a match.
                    yield return child;
                    queue.Enqueue(child);
                }
            }
        }

        /// <summary>
        /// Returns a similarity from 0 to 1, where two empty strings count as identical. For
        /// example, "kitten" against "sitting" has distance 3 over length 7, about 0.571.
        /// </summary>
        public static double CalculateSimilarity(string s, string t)
        {
            int maxLength = Math.Max(s.Length, t.Length);
            if (maxLength == 0) return 1.0; // Both strings are empty
            return 1.0 - (double)LevenshteinDistance(s, t) / maxLength;
        }

        /// <summary>
        /// Builds a machine identifier from WMI: the BIOS serial, or failing that the baseboard
        /// serial or product, always followed by the processor ID. The result is then stripped of
        /// '-', '@', '#' and '_' and trimmed.
        /// </summary>
        public static string GetSerialNo()
        {
            var serial = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(serial))
                {
                    serial = GetManagementObject("SELECT * FROM Win32_Bios", "SerialNumber");
                }
                if (string.IsNullOrEmpty(serial))
                {
                    serial = GetManagementObject("Select * From Win32_Baseboard", "SerialNumber", "Product");
                }
                // The processor ID is appended in every case, so the result is empty only when
                // every query yields nothing.
                serial = serial + GetManagementObject("Select * from win32_processor", "ProcessorId");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " " + e.StackTrace);
            }
            return serial.Replace("-", string.Empty).Replace("@", string.Empty).Replace("#", string.Empty).Replace("_", string.Empty).Trim();
        }
        /// <summary>
        /// Returns the first non-blank value of key, or else of key2, found among the query
        /// results. Values containing the firmware placeholder phrase are skipped. Any failure is
        /// logged and gives an empty string.
        /// </summary>
        private static string GetManagementObject(string query, string key, string key2 = "")
        {
            try
            {
                System.Management.ManagementObjectSearcher searcher =
                    new System.Management.ManagementObjectSearcher(query);

                System.Management.ManagementObjectCollection result
                    = searcher.Get();
                foreach (System.Management.ManagementObject obj in result)
                {
                    var value = (string)obj[key];
                    // ToLower lets the lowercase constant match the placeholder phrase in any
                    // case.
                    if (!string.IsNullOrEmpty(value.Trim()) && !value.ToLower().Contains(ToBeFilledMessage))
                    {
                        return value.Trim();
                    }
                    var value2 = (string)obj[key2];
                    if (!string.IsNullOrEmpty(value2.Trim()) && !value2.ToLower().Contains(ToBeFilledMessage))
                    {
                        return value2.Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex.Message, "@@ GetManagementObject--", ex.StackTrace + ex.InnerException);
            }
            return string.Empty;
        }
        /// <summary>
        /// Hashes the UTF-8 bytes of input with MD5 and writes the 16 bytes as 32 lowercase hex
        /// digits. It then passes the result through replacer via CustomEncode.
        /// </summary>
        private static string GetMd5Hash(System.Security.Cryptography.MD5 md5Hash, string input, Dictionary<char, char> replacer)
        {
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return CustomEncode(sBuilder.ToString(), replacer);
        }
        /// <summary>
        /// Hashes and encodes the hash argument, then compares the outcome with input, ignoring
        /// case. It returns Individual on a match and None otherwise.
        /// </summary>
        public static AccessType VerifyMd5Hash(
            string input, string hash, Dictionary<char, char> replacer)
        {
            // Hash the input.
            string hashOfInput;
            using (System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create())
            {
                hashOfInput = GetMd5Hash(md5Hash, hash, replacer);
            }
            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            if (0 == comparer.Compare(hashOfInput, input))
            {
                return AccessType.Individual;
            }

            return AccessType.None;
        }

        /// <summary>
        /// Maps each character through replacer by key and copies characters with no entry
        /// unchanged. A key of '\0' behaves as absent, because FirstOrDefault returns a default
        /// pair when nothing matches.
        /// </summary>
        public static string CustomEncode(this string value, Dictionary<char, char> replacer)
        {
            var sb = new StringBuilder();
            foreach (var charItem in value)
            {
                var replace = replacer.FirstOrDefault(o => o.Key == charItem);
                if (replace.Key != default(char))
                {
                    sb.Append(replace.Value);
                }
                else
                {
                    sb.Append(charItem);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Undoes the substitution by finding the entries whose value equals each character and
        /// putting back their keys. It then reads the text as Base64 and decodes the bytes as
        /// UTF-8. Text that is not valid Base64 after the mapping throws FormatException.
        /// </summary>
        public static string CustomDecode(this string value, Dictionary<char, char> replacer)
        {
            var sb = new StringBuilder();
            foreach (var charItem in value)
            {
                var replaces = replacer.Where(o => o.Value == charItem).ToList();
                if (replaces.Any())
                {
                    foreach (var replace in replaces)
                        sb.Append(charItem.ToString().Replace(replace.Value, replace.Key));
                }
                else
                {
                    sb.Append(charItem.ToString());
                }
            }

            var b = Convert.FromBase64String(sb.ToString());
            var res = Encoding.UTF8.GetString(b);
            return res;
        }

        /// <summary>
        /// Sends one ICMP echo to a fixed public host with a 1000 ms timeout. Any exception,
        /// including having no network, is reported as false.
        /// </summary>
        public static bool IsInternetAvailable()
        {
            try
            {
                using (var ping = new System.Net.NetworkInformation.Ping())
                {
                    var result = ping.Send("www.google.com", 1000); // 1 second
                    if (result != null)
                    {
                        return result.Status == System.Net.NetworkInformation.IPStatus.Success;
                    }
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Both strings must use the ddMMyyyy form. A date compared with the date ten days later
        /// gives 10, and the result is negative when date2 is earlier. Only whole days count.
        /// </summary>
        public static int GetDifferenceInDays(this string date1, string date2)
        {
            DateTime firstDate, secondDate;
            bool isFirstValid = DateTime.TryParseExact(date1, "ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out firstDate);
            bool isSecondValid = DateTime.TryParseExact(date2, "ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out secondDate);

            if (isFirstValid && isSecondValid)
            {
                TimeSpan difference = secondDate - firstDate;
                return difference.Days;
            }
            else
            {
                throw new ArgumentException("Invalid date format. Please use ddMMyyyy format.");
            }
        }
        public static void ResizeControls(bool isChecked, Grid gMainFields, double keyboardStaticHeight, double stackPanelStaticHeight, LessonsData lessonsData)
        {
        }

        /// <summary>
        /// Every child must be a StackPanel whose own children are Controls. Any other element
        /// makes the cast yield null, and the call throws.
        /// </summary>
        public static void ChangeBackColor(this System.Windows.Controls.UIElementCollection uIElementCollection)
        {
            foreach (var item in uIElementCollection)
            {
                var sp = item as StackPanel;
                foreach (var item1 in sp.Children)
                {
                    (item1 as Control).Background = GlobalConstant.EllipseColorBrush;
                }
            }
        }

        /// <summary>
        /// Calls ResizeControls, shows or collapses the keyboard grid, and saves isChecked as
        /// "True" or "False" under the KeyBoard setting.
        /// </summary>
        public static void ToggleKeyboardVisibility(bool isChecked, Grid gMainFields, Grid keyboardAndHandGrid, string connectionString, double keyboardStaticHeight, double stackPanelStaticHeight, LessonsData lessonsData)
        {
            ResizeControls(isChecked, gMainFields, keyboardStaticHeight, stackPanelStaticHeight, lessonsData);
            var visibility = isChecked == true ? Visibility.Visible : Visibility.Collapsed;
            keyboardAndHandGrid.Visibility = visibility;
            new GlobalDatabase(connectionString).SaveSetting(AllSetting.KeyBoard, isChecked.ToString());
        }
        /// <summary>
        /// Maps each item's content text to its index and selects the item whose text equals time.
        /// An empty time selects index 0. Each item must be a ContentControl, and a non-empty time
        /// must match one item's text.
        /// </summary>
        public static void ComboSelectedIndex(this ComboBox comboBox, string time)
        {
            var times = new List<Item>();

            int counter = 0;
            foreach (var item in comboBox.Items)
            {
                var t = new Item();
                t.Value = (item as ContentControl).Content.ToString();
                t.ID = counter;
                times.Add(t);
                counter++;
            }
            var selectedId = time != "" ? times.FirstOrDefault(o => o.Value == time).ID : 0;
            comboBox.SelectedIndex = selectedId;
        }
        /// <summary>
        /// Finds the MessageTextBlock and MessageCanvas parts in the TextBox's applied template,
        /// skipping any part that is not found. The text changes only when a message is given, but
        /// the canvas visibility is always set, so calling with the defaults hides the message.
        /// </summary>
        public static void UpdateContentTextboxMessage(TextBox textBox, string message = "", Visibility status = System.Windows.Visibility.Collapsed)
        {
            ControlTemplate template = textBox.Template;
            if (message != "")
            {
                var txtMessage = template.FindName("MessageTextBlock", textBox) as TextBlock;
                if (txtMessage != null)
                {
                    txtMessage.Text = message;
                }
            }
            var Message = template.FindName("MessageCanvas", textBox) as Canvas;
            if (Message != null)
            {
                Message.Visibility = status;
            }
        }
        /// <summary>
        /// language must be a culture name such as "en-US". An unknown name throws
        /// CultureNotFoundException.
        /// </summary>
        public static void SetCulture(this System.Windows.DependencyObject target, string language)
        {
            var cultureInfo = new System.Globalization.CultureInfo(language);
            System.Windows.Input.InputLanguageManager.SetInputLanguage(target, cultureInfo);
        }

        /// <summary>
        /// Error positions are shown one-based, and common mistakes are listed from most to least
        /// frequent.
        /// </summary>
        public static string GenerateReport(TypingResult result)
        {
            StringBuilder report = new StringBuilder();
            report.AppendLine("Typing Accuracy Report");
            report.AppendLine("====================");
            report.AppendLine($"Overall Accuracy: {result.Accuracy}%");
            report.AppendLine($"Correct Words: {result.CorrectWords} of {result.TotalWords}");
            report.AppendLine($"Incorrect Words: {result.IncorrectWords}");
            report.AppendLine($"Missing Words: {result.MissingWords}");
            report.AppendLine($"Extra Words: {result.ExtraWords}");

            if (result.Errors.Any())
            {
                report.AppendLine("\nDetailed Errors:");
                foreach (var error in result.Errors)
                {
                    report.AppendLine($"Position {error.Position + 1}: " +
                                    $"Expected '{error.Expected}', Got '{(string.IsNullOrEmpty(error.Typed) ? "nothing" : error.Typed)}' " +
                                    $"({error.ErrorType})");
                }
            }

            if (result.CommonMistakes.Any())
            {
                report.AppendLine("\nCommon Mistakes:");
                foreach (var mistake in result.CommonMistakes.OrderByDescending(x => x.Value))
                {
                    report.AppendLine($"{mistake.Key}: {mistake.Value} times");
                }
            }

            return report.ToString();
        }
        /// <summary>
        /// Appends to a fixed log file, creating its folder and the file first when they are
        /// missing. With methodName set, the message is framed as an error block that includes the
        /// exception text; otherwise it is written as it is. I/O errors here are not caught.
        /// </summary>
        public static void WriteLog(this string message, string methodName = "", string exception = "")
        {

            System.IO.StreamWriter sw;
            System.IO.FileStream fs;
            var path = FILE_PATH;
            var fi = new System.IO.FileInfo(path);
            var di = new System.IO.DirectoryInfo(fi.DirectoryName);
            if (!di.Exists)
            {
                di.Create();
            }
            if (!fi.Exists)
            {
                fs = fi.Create();
            }
            else
            {
                fs = new System.IO.FileStream(path, System.IO.FileMode.Append);
            }
            sw = new System.IO.StreamWriter(fs);
            if (!string.IsNullOrEmpty(methodName))
            {
                message = "ERROR ############# \n Method Name : " + methodName + "----------------------\n Message: " + message;
                message += "Exception :" + exception;
                message += "\n++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++\n";
            }
            sw.WriteLine(message);
            // Closing the writer flushes it and also closes the file stream underneath.
            sw.Close();
        }
    }
    /// <summary>
    /// Output of CheckAccuracy. CorrectWords, IncorrectWords and MissingWords always add up to
    /// TotalWords, and ExtraWords is counted apart from them.
    /// </summary>
    public class TypingResult
    {
        public double Accuracy { get; set; }
        public int CorrectWords { get; set; }
        public int TotalWords { get; set; }
        public int ExtraWords { get; set; }
        public int MissingWords { get; set; }
        public int IncorrectWords { get; set; }
        public List<WordError> Errors { get; set; }
        public Dictionary<string, int> CommonMistakes { get; set; }
    }
    /// <summary>
    /// Position is zero-based. ErrorType is "Incorrect", "Missing" or "Extra", and the side that is
    /// absent holds an empty string.
    /// </summary>
    public class WordError
    {
        public int Position { get; set; }
        public string Expected { get; set; }
        public string Typed { get; set; }
        public string ErrorType { get; set; }
    }

    /// <summary>
    /// State for one typing session: settings loaded once in the constructor, plus the timers,
    /// chunks and controls that the view fills in.
    /// </summary>
    public class WorkbookDTO
    {
        public LessonsData selectedLesson;
        public GlobalDatabase _globalDatabase;

        public string keyBoard { get; set; } = "false";

        public string typingType { get; set; } = " WPM:";

        public int untillCount { get; set; } = 0;

        public string WordTime { get; set; }
        public readonly DispatcherTimer dt = new DispatcherTimer();
        public readonly Stopwatch sw = new Stopwatch();
        public readonly Stopwatch notTyping = new Stopwatch();
        /// <summary>
        /// Converts a span to minutes using whole minutes plus seconds over 60, dropping
        /// milliseconds. For example, 2 min 30.9 s gives 2.5.
        /// </summary>
        public readonly Func<TimeSpan, double> timeInDouble = ts => (int)ts.TotalMinutes + ts.Seconds / 60d;
        public List<string> completeChunks = new List<string>();
        private string _ConnectionString = string.Empty;
        public TextBlock _txtLessonName = null;
        public Label _lblWordSpeedContent = null;
        public ToggleButton _MusicOnOff = null;
        public CheckBox _ChkOffBackspace = null;

        public RichTextBox _rtbLessonContent = null;
        public TextBox _rtbUserContent = null;
        public bool isKeyboardInUse = false;

        public WorkbookDTO(string connectionString, CheckBox ChkOffBackspace, ToggleButton MusicOnOff, TextBlock txtLessonName, Label lblWordSpeedContent)
        {
            _ConnectionString = connectionString;
            _globalDatabase = new GlobalDatabase(connectionString);
            // Settings are read only here, so later changes to them are not seen by this instance.
            keyBoard = _globalDatabase.GetSetting(AllSetting.KeyBoard.ToString());
            WordTime = _globalDatabase.GetSetting(AllSetting.WordPractice.ToString());

            _txtLessonName = txtLessonName;
            _lblWordSpeedContent = lblWordSpeedContent;
            _MusicOnOff = MusicOnOff;
            _ChkOffBackspace = ChkOffBackspace;
        }
    }
    /// <summary>
    /// VerifyMd5Hash returns only Individual or None.
    /// </summary>
    public enum AccessType
    {
        Individual,
        Commercial,
        None
    };
    public static class A
    {
        public static string _1;
        public static string _2;
        public static string _4;
        public static string _3;
    }

    /// <summary>
    /// Explicit values starting at 1 keep each setting's number fixed even if members are
    /// reordered.
    /// </summary>
    public enum AllSetting
    {
        FontSize = 1,
        UserInfo = 2,
        Music = 3,
        Culture = 4,
        KeyBoard = 5,
        CharPractice = 6,
        WordPractice = 7,
        EssayPractice = 8,
        OnEnglishUI = 9,
        Backspace = 10,
        ESSAYChunk = 11,
        SyncDate = 12,
    }

    public static class B
    {
        public static string _1;
        public static string _2;
        public static string _4;
        public static string _3;
    }

    public static class C
    {
        public static string _1;
        public static string _2;
        public static string _4;
        public static string _3;
    }

    public static class D
    {
        public static string _1;
        public static string _2;
        public static string _4;
        public static string _3;
    }

    public static class D1
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class D2
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class D3
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class D4
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class D5
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class D6
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class D7
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class D8
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class D9
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class D0
    {
        public static string _1;
        public static string _4;
        public static string _3;
    }

    public static class E
    {
        public static string _1;
        public static string _2;
        public static string _4;
        public static string _3;
    }

    public static class F
    {
        public static string _1;
        public static string _2;
        public static string _4;
        public static string _3;
    }
}
