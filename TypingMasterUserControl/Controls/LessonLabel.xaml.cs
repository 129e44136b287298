/*
 * A lesson entry whose properties read and write its text blocks and foreground directly, keeping
 * no state apart from the controls themselves.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace TypingMasterUserControl.Controls
{
    /// <summary>
    /// A lesson on the lessons page: its icon, name and time.
    /// </summary>
    public partial class LessonLabel : UserControl
    {
        public LessonLabel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No backing field: a value set here is what the block shows, and reading returns the
        /// block's current text.
        /// </summary>
        public string LIcon
        {
            get { return tbIcon.Text; }
            set { tbIcon.Text = value; }
        }

        public string LName
        {
            get { return tbName.Text; }
            set { tbName.Text = value; }
        }

        public string LTime
        {
            get { return tbTime.Text; }
            set { tbTime.Text = value; }
        }

        public Brush CustomForeground
        {
            get { return Foreground; }
            set { Foreground = value; }
        }
    }
}
