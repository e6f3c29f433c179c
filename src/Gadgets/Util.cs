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
        /// Shows a message box.
        /// </summary>
        public static DialogResult ShowAlert(string p_companyName, string p_title, string p_message, Choice p_choice, IconType p_iconType)
        {
            return MessageBox.Show(p_message, p_title, MessageBoxButtons.OK,
                p_iconType == IconType.ERROR ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }
}
