/*
 * Holds settings shared across the program in static auto-properties that any code can read or
 * write; none is initialized, so values start as false, 0 or null.
 */
namespace TypingMaster.utility
{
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
        /// <summary>
        /// Unlike SelectedLesson, this is nullable, so it can hold null to mean no value rather
        /// than 0.
        /// </summary>
        public static int? SelectedTime { get; set; }
    }
}
