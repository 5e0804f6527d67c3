/*
 * Carries the text, kind and optional exception of a wizard message, and shows it as a message box
 * whose icon follows the kind.
 */
using System;
using System.Windows.Forms;

namespace TerraActivator.Control
{
    /// <summary>
    /// Správa sprievodcu aktiváciou.
    /// </summary>
    public class ActivatorMsg
    {
        private readonly Exception _exc;

        /// <summary>
        /// A message built from text alone is an Alert, shown with the warning icon.
        /// </summary>
        public ActivatorMsg(string text)
            : this(text, null, MsgType.Alert)
        {
        }

        public ActivatorMsg(string text, Exception exc, MsgType type)
        {
            Text = text;
            _exc = exc;
            Type = type;
        }

        public MsgType Type { get; private set; }
        public string Text { get; private set; }

        public void Show()
        {
            // Kinds outside these three, such as the None that AFormResult starts with, show no
            // box.
            switch (Type)
            {
                case MsgType.Information:
                    MessageBox.Show(Text, "TALNENIX Aktivácia", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case MsgType.Error:
                    // Only errors append the exception message, on a new line.
                    string text = _exc == null ? Text : Text + "\r\n" + _exc.Message;
                    MessageBox.Show(text, "TALNENIX Aktivácia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case MsgType.Alert:
                    MessageBox.Show(Text, "TALNENIX Aktivácia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }
    }
}
