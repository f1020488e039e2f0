/*
 * A WinForms TextBox that keeps its text to an optional leading minus, digits and at most one dot.
 * OnKeyDown filters keystrokes one at a time. WndProc stops WM_PASTE messages whose combined
 * result would fail the shared pattern. OnTextChanged replaces any text that still fails the
 * pattern, or is empty, with DefaultText. Suppressed keys and pastes are reported through
 * KeyRejected and PasteRejected. DefaultText is also restored when focus leaves an empty box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Security.Permissions;

namespace CALLEMEX.Common.UI.Controls
{
    /// <summary>
    /// A TextBox that only allows digits to be entered.
    /// </summary>
    [System.ComponentModel.Description("A TextBox that only allows digits to be entered.")]
    public class NumericTextBox : System.Windows.Forms.TextBox
    {
        #region Constants
        /// <summary>
        /// Windows message id for a paste; WndProc compares incoming messages against it.
        /// </summary>
        public const int WM_PASTE = 0x0302;
        #endregion

        /// <summary>
        /// Optional '-', any digits, then optionally '.' and more digits. It matches "3.5", "-12."
        /// and also "", "-" and "." on their own. It fails "1.2.3", "+1" and "1-2".
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex S_DOUBLE_REGEX = new System.Text.RegularExpressions.Regex(@"^-?\d*(\.\d*)?$");

        #region Events
        /// <summary>
        /// Occurs whenever a KeyDown event is suppressed.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Occurs whenever a KeyDown event is suppressed.")]
        public event EventHandler<KeyRejectedEventArgs> KeyRejected;

        /// <summary>
        /// Occurs whenever a paste attempt is suppressed.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Occurs whenever a paste attempt is suppressed.")]
        public event EventHandler<PasteEventArgs> PasteRejected;
        #endregion

        #region Event args
        /// <summary>
        /// Carries the key code of a keystroke that OnKeyDown suppressed.
        /// </summary>
        public class KeyRejectedEventArgs : EventArgs
        {
            private Keys m_Key;

            [ReadOnly(true)]
            public Keys Key
            {
                get { return m_Key; }
            }

            public KeyRejectedEventArgs(Keys key)
            {
                m_Key = key;
            }

            public override string ToString()
            {
                return String.Format("Rejected Key: {0}", Key.ToString());
            }
        }

        /// <summary>
        /// Outcome of CheckPasteValid; only Accepted lets WndProc pass the paste through, and any
        /// other value is reported through PasteRejected.
        /// </summary>
        public enum PasteRejectReasons: int 
        { 
            Unknown = 0, 
            NoData = 1, 
            InvalidCharacter = 2, 
            Accepted = 3 
        }

        /// <summary>
        /// Snapshot of a paste attempt: the text before the paste, the clipboard text, and the
        /// combined text that was tested, which stays empty when the clipboard had no text or
        /// reading it failed.
        /// </summary>
        public class PasteEventArgs : EventArgs
        {
            #region Properties
            private string m_OriginalText;
            private string m_ClipboardText;
            private string m_TextResult;
            private PasteRejectReasons m_RejectReason;

            [ReadOnly(true)]
            public string OriginalText
            {
                get { return m_OriginalText; }
            }

            [ReadOnly(true)]
            public string ClipboardText
            {
                get { return m_ClipboardText; }
            }

            [ReadOnly(true)]
            public string TextResult
            {
                get { return m_TextResult; }
            }

            [ReadOnly(true)]
            public PasteRejectReasons RejectReason
            {
                get { return m_RejectReason; }
            }
            #endregion

            public PasteEventArgs(string originalText, string clipboardText, string textResult, PasteRejectReasons rejectReason)
            {
                m_OriginalText = originalText;
                m_ClipboardText = clipboardText;
                m_TextResult = textResult;
                m_RejectReason = rejectReason;
            }

            public override string ToString()
            {
                return String.Format("Rejected reason: {0}", RejectReason.ToString());
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Fallback used when the text becomes empty or invalid; the constructor sets it to "0".
        /// </summary>
        private string defaultText;
        /// <summary>
        /// Gets/sets the default text for this control.
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        public string DefaultText
        {
            get { return this.defaultText; }
            set
            {
                // Captured before assignment so the check below can tell whether the text still
                // shows the previous default. For example, with Text "0" and default "0", setting
                // "5" makes Text "5", while a Text of "12" is left alone.
                string oldDefault = this.defaultText;

                if(this.defaultText != value)
                {
                    // Null or empty is refused with ArgumentOutOfRangeException; assigning the
                    // current value returns before this check.
                    if(!String.IsNullOrEmpty(value))
                    {
                        this.defaultText = value;

                        // if the value has not been modified from the oldDefault then set the text to the defaultText value.
                        if(Text == oldDefault)
                            Text = this.defaultText;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("value", "The default text cannot be empty.");
                    }
                }
            }
        }

        /// <summary>
        /// Gets/sets the text of this control.
        /// </summary>
        [System.ComponentModel.DefaultValue("0")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // The override only adds designer attributes; get and set pass straight through to the
            // base TextBox.
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Gets/sets the horizontal text alignment for this control.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(HorizontalAlignment), "Right")]
        [System.ComponentModel.Category("Appearance")]
        public new HorizontalAlignment TextAlign
        {
            // Hides the base property so the designer default is Right, matching what the
            // constructor sets.
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        /// <summary>
        /// Gets/sets this control's value as a decimal.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal DecimalValue
        {
            // Both directions use the invariant culture, matching the dot-only pattern. The setter
            // keeps the decimal's scale, so 12.50m becomes "12.50".
            get { return Convert.ToDecimal(Text, CultureInfo.InvariantCulture); }
            // The invariant culture writes '-' and '.', so any decimal assigned here passes the
            // pattern check in OnTextChanged.
            set { Text = Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        #endregion

        #region Constructors
        public NumericTextBox()
            : base()
        {
            this.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;       
            // Assigned before Text so the fallback already exists when the Text assignment runs
            // OnTextChanged.
            this.defaultText = "0";     
            this.Text = this.defaultText;
        }
        #endregion

        #region Event handlers

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Digits, the listed editing keys, clipboard shortcuts and navigation keys always pass. A
        /// minus passes only with the caret at position 0. A dot passes only if there is no dot
        /// yet, or if the existing dot lies inside the selection being replaced. Every other key is
        /// suppressed.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            bool continueKeyDown = true;

            // Exactly Shift plus a digit key is excluded, so shifted digit keys never count as
            // digits; Ctrl plus a digit still counts.
            bool isNumeric = ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
                                && !(e.Modifiers == Keys.Shift);

            // Ctrl+A would otherwise fall into the rejected branch; there it selects all text and
            // is suppressed without raising KeyRejected.
            bool isShortCut = e.KeyCode == Keys.A && e.Modifiers == Keys.Control;
            bool isMinus = (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract) && !(e.Modifiers == Keys.Shift);
            bool isDecimalPoint = (e.KeyCode == Keys.OemPeriod || e.KeyCode == Keys.Decimal || e.KeyValue == 46) && !(e.Modifiers == Keys.Shift);

            // Ctrl+V is let through here; the paste itself is checked later, when WM_PASTE reaches
            // WndProc.
            bool isValidKey =   (e.KeyCode == Keys.Z && e.Modifiers == Keys.Control)
                                        || (e.KeyCode == Keys.X && e.Modifiers == Keys.Control)
                                        || (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
                                        || (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
                                        || e.KeyCode == Keys.Delete 
                                        || e.KeyCode == Keys.Back;

            bool isArrowKeys = e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Home || e.KeyCode == Keys.End;

            if (!(isNumeric || isValidKey || isArrowKeys))
            {
                // The empty branch leaves continueKeyDown true, so the minus is accepted. Typing
                // "-" at position 0 of "12" gives "-12". A result the pattern refuses, such as
                // "--12", is reset by OnTextChanged.
                if (isMinus && this.SelectionStart == 0)
                {
                }
                else if (isDecimalPoint)
                {
                    // Looks for a literal '.', the same separator the pattern uses, whatever the
                    // culture.
                    int decimalSeparatorIndex = Text.IndexOf('.');
                  
                    if (decimalSeparatorIndex >= 0)
                    {
                        // With Text "1.5" and a selection starting at 1 with length 1, the dot at
                        // index 1 is covered, so typing replaces it. With the caret at 3 and no
                        // selection, 3 <= 1 is false and the key is rejected.
                        if (!(this.SelectionStart <= decimalSeparatorIndex && decimalSeparatorIndex < this.SelectionStart + this.SelectionLength))
                            continueKeyDown = false;
                    }
                    else
                    {
                        string negativeSign = CultureInfo.CurrentCulture.NumberFormat.NegativeSign;

                        // Blocks a dot typed in front of a leading negative sign, which for "-5"
                        // would produce ".-5".
                        if (this.SelectionStart == 0 
                            && this.SelectionLength == 0 
                            && Text.Length > 0 
                            && Text.StartsWith(negativeSign))
                            continueKeyDown = false;
                    }
                }
                else
                {
                    if (isShortCut)
                        this.SelectAll();
                    
                    continueKeyDown = false;
                }
            }

            if (!continueKeyDown)
            {
                // SuppressKeyPress also stops the KeyPress that would insert the character.
                e.SuppressKeyPress = true;
                e.Handled = true;

                if (!isShortCut)
                    OnKeyRejected(new KeyRejectedEventArgs(e.KeyCode));
            }
            else
                base.OnKeyDown(e);
        }

        /// <summary>
        /// Leaving the control with empty text restores the default before base focus handling
        /// runs.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            // if the value is empty then take the default text.
            if (String.IsNullOrEmpty(Text))
                Text = defaultText;

            base.OnLostFocus(e);
        }

        /// <summary>
        /// Runs on every change, including programmatic ones. Empty text counts as invalid even
        /// though the pattern matches "". Invalid text is not passed to TextChanged subscribers. It
        /// is replaced by the default and fully selected, so the next keystroke overwrites it.
        /// Deleting the only character of "7" leaves "", which becomes a selected "0". The
        /// reassignment re-enters this method with the default text.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            bool textIsInvalid = false;

            if (String.IsNullOrEmpty(Text))
                textIsInvalid = true;

            textIsInvalid = textIsInvalid || !S_DOUBLE_REGEX.IsMatch(Text);

            if (!textIsInvalid)
                base.OnTextChanged(e);
            else
            {
                Text = this.defaultText;
                this.SelectAll();                
            }
        }
        #endregion

        #region Handling paste operation

        /// <summary>
        /// Only WM_PASTE is inspected. A rejected paste returns before base.WndProc, so the text
        /// stays unchanged, while an accepted paste and every other message reach the base control.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                PasteEventArgs eventArgs = CheckPasteValid();

                // if the text copied from the clipboard could not be pasted in a
                // valid numeric format then suppress the paste operation.
                if (eventArgs.RejectReason != PasteRejectReasons.Accepted)
                {
                    m.Result = IntPtr.Zero;
                    OnPasteRejected(eventArgs);
                    return;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Rebuilds the text the paste would produce by removing the selection and inserting the
        /// clipboard text at SelectionStart. With Text "12", a selection starting at 1 with length
        /// 1, and clipboard "5.3", the result is "1" and then "15.3", which matches, so the reason
        /// stays Accepted.
        /// </summary>
        private PasteEventArgs CheckPasteValid()
        {
            PasteRejectReasons rejectReason = PasteRejectReasons.Accepted;
            string originalText = this.Text;
            string clipboardText = String.Empty;
            string textResult = String.Empty;

            try
            {
                // Returns an empty string when the clipboard holds no text, which leads to NoData
                // below.
                clipboardText = Clipboard.GetText(TextDataFormat.Text);
         
                if (clipboardText.Length > 0)
                {
                    // insert the text copied from the clipboard to the current text value
                    // to get the new text value
                    textResult = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, clipboardText);

                    // check if the new text value is valid numeric value
                    if (S_DOUBLE_REGEX.IsMatch(textResult) == false)
                        rejectReason = PasteRejectReasons.InvalidCharacter;
                }
                else
                    rejectReason = PasteRejectReasons.NoData;
            }
            catch
            {
                // Any exception from reading the clipboard or building the text ends as Unknown
                // instead of propagating out of WndProc.
                rejectReason = PasteRejectReasons.Unknown;
            }

            return new PasteEventArgs(originalText, clipboardText, textResult, rejectReason);
        }
        #endregion

        #region Raising events

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected virtual void OnKeyRejected(KeyRejectedEventArgs e)
        {
            EventHandler<KeyRejectedEventArgs> keyRejected = KeyRejected;

            if (keyRejected != null)
                keyRejected(this, e);
        }

        /// <summary>
        /// Uses the same local copy pattern as OnKeyRejected; the paste details reach subscribers
        /// unchanged.
        /// </summary>
        protected virtual void OnPasteRejected(PasteEventArgs e)
        {
            EventHandler<PasteEventArgs> pasteRejected = PasteRejected;

            if (pasteRejected != null)
                pasteRejected(this, e);
        }
        #endregion
    }
}
