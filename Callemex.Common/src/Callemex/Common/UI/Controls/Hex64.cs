/*
 * Edits a 64-bit unsigned value as eight two-digit hex boxes, most significant byte first. Key
 * filtering limits each box to hex digits and backspace. Entering a box selects its text so typing
 * replaces it, and filling a box moves focus to the next one in tabOrder. Value joins the boxes
 * into one number by shifting and ORing, and splits a number back into them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace CALLEMEX.Common.UI.Controls
{
    public partial class Hex64 : UserControl
    {
        /// <summary>
        /// Auto-advance follows this list rather than the designer TabIndex values, which repeat 0
        /// to 3 across the two halves.
        /// </summary>
        List<TextBox> tabOrder;

        public Hex64()
        {
            InitializeComponent();
            tabOrder = new List<TextBox>(new TextBox[] {
                txtByte1, txtByte2, txtByte3, txtByte4,
                txtByte5, txtByte6, txtByte7, txtByte8});
        }

        private void txtByte_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // A box already holding two characters swallows the key unless its whole text is
            // selected. The branch below never clears Handled, so this holds even for a hex digit.
            if (txt.Text.Length >= 2 && txt.SelectionLength != txt.Text.Length)
            {
                e.Handled = true;
            }

            if ((e.KeyChar >= 'a' && e.KeyChar <= 'f') ||
                (e.KeyChar >= 'A' && e.KeyChar <= 'F') ||
                (e.KeyChar >= '0' && e.KeyChar <= '9') ||
                (e.KeyChar == 8))
            {
                e.KeyChar = e.KeyChar.ToString().ToUpper()[0];
            }
            else
            {
                e.Handled = true;
            }
        }

        private void txtByte_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private void txtByte_TextChanged(object sender, EventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            if (txtBox.Text.Length == 2)
            {
                int index = tabOrder.IndexOf(txtBox);
                if (index < tabOrder.Count - 1)
                {
                    tabOrder[index + 1].Focus();
                }
            }
        }

        public UInt64 Value
        {
            get
            {
                // An empty or non-hex box makes Parse throw. For example, boxes 12 34 56 78 9A BC
                // DE F0 give 0x123456789ABCDEF0.
                ulong b1 = UInt64.Parse(txtByte1.Text, NumberStyles.HexNumber);
                b1 = b1 << 56;
                ulong b2 = UInt64.Parse(txtByte2.Text, NumberStyles.HexNumber);
                b2 = b2 << 48;
                ulong b3 = UInt64.Parse(txtByte3.Text, NumberStyles.HexNumber);
                b3 = b3 << 40;
                ulong b4 = UInt64.Parse(txtByte4.Text, NumberStyles.HexNumber);
                b4 = b4 << 32;

                // The low four bytes shift as uint, which fits because 0xFF << 24 stays within 32
                // bits, and widen to ulong in the OR.
                uint b5 = UInt32.Parse(txtByte5.Text, NumberStyles.HexNumber);
                b5 = b5 << 24;
                uint b6 = UInt32.Parse(txtByte6.Text, NumberStyles.HexNumber);
                b6 = b6 << 16;
                uint b7 = UInt32.Parse(txtByte7.Text, NumberStyles.HexNumber);
                b7 = b7 << 8;
                uint b8 = UInt32.Parse(txtByte8.Text, NumberStyles.HexNumber);

                return b1 | b2 | b3 | b4 | b5 | b6 | b7 | b8;
            }
            set
            {
                // X16 pads to sixteen uppercase digits, so 255 becomes 00000000000000FF, leaving
                // boxes one to seven at 00.
                string valAsHex = value.ToString("X16");
                txtByte1.Text = valAsHex.Substring(0, 2);
                txtByte2.Text = valAsHex.Substring(2, 2);
                txtByte3.Text = valAsHex.Substring(4, 2);
                txtByte4.Text = valAsHex.Substring(6, 2);
                txtByte5.Text = valAsHex.Substring(8, 2);
                txtByte6.Text = valAsHex.Substring(10, 2);
                txtByte7.Text = valAsHex.Substring(12, 2);
                txtByte8.Text = valAsHex.Substring(14, 2);
            }
        }
    }
}
