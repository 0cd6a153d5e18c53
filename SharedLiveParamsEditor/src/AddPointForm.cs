using System.Windows.Forms;

namespace Shared.LiveParamsEditor
{
    /// <summary>
    /// Asks for the X and Y of a new curve point. Accept closes with OK, Cancel with Cancel.
    /// </summary>
    public partial class AddPointForm : Form
    {
        public AddPointForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text that does not parse reads as 0, as in the curve editor's own boxes.
        /// </summary>
        public float XValue
        {
            get { return ParseValue(textBoxX.Text); }
        }

        public float YValue
        {
            get { return ParseValue(textBoxY.Text); }
        }

        private static float ParseValue(string s)
        {
            float result;
            if (!float.TryParse(s, out result))
                result = 0;

            return result;
        }
    }
}
