using System;
using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    public enum Choice { OK }

    public enum IconType { INFORMATION, ERROR }

    /// <summary>
    /// Message boxes of the PrinoVex programs.
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// Shows a message box; from a worker thread it is shown on the thread of the program's first window.
        /// </summary>
        public static DialogResult ShowAlert(string p_companyName, string p_title, string p_message, Choice p_choice, IconType p_iconType)
        {
            Form objOwner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (objOwner != null && objOwner.InvokeRequired)
            {
                return (DialogResult)objOwner.Invoke(new Func<DialogResult>(() => ShowAlert(p_companyName, p_title, p_message, p_choice, p_iconType)));
            }

            return MessageBox.Show(p_message, p_title, MessageBoxButtons.OK,
                p_iconType == IconType.ERROR ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }
}
