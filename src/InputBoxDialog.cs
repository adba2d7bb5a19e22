using System.Windows.Forms;

namespace Linq_2
{
    /// <summary>
    /// Asks the user for one value: FormCaption is its title, FormPrompt the text above the entry
    /// and InputResponse what was typed. ShowDialog answers OK or Cancel.
    /// </summary>
    public partial class InputBoxDialog : Form
    {
        public InputBoxDialog()
        {
            InitializeComponent();
        }

        public string FormCaption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string FormPrompt
        {
            get { return lblPrompt.Text; }
            set { lblPrompt.Text = value; }
        }

        public string InputResponse
        {
            get { return txtInput.Text; }
            set { txtInput.Text = value; }
        }
    }
}
