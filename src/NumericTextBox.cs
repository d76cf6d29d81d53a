/*
 * A composite control that keeps a nullable number in step with a text box. Typing parses the
 * trimmed text through the subclass's GetValue, and setting Value writes the subclass's
 * GetFormatedValue text. Both paths meet in SetValue, which raises ValueChanged only on a real
 * change. A guard flag stops the setter's own text from being parsed back, and losing focus
 * rewrites the text in its formatted form.
 */
using System;
using System.Windows.Forms;

namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// A text box for a number: Value is null while the text is empty or not a number. It shows
    /// the input panel on focus, like TextBoxWithInputActivation, and may have an erase button.
    /// </summary>
    public abstract class NumericTextBox<T> : UserControl where T : struct
    {
        private TextBoxWithInputActivation _textBox;
        private Button _eraseButton;
        private T? _value;
        /// <summary>
        /// True only while the Value setter writes the text, so TextBox_TextChanged skips reparsing
        /// it and the setter's own value is the one stored.
        /// </summary>
        private bool _updatingText;

        protected NumericTextBox()
        {
            _textBox = new TextBoxWithInputActivation();
            _textBox.Dock = DockStyle.Fill;
            _textBox.TextChanged += new EventHandler(TextBox_TextChanged);
            _textBox.LostFocus += new EventHandler(TextBox_LostFocus);

            _eraseButton = new Button();
            _eraseButton.Text = "C";
            _eraseButton.Width = 20;
            _eraseButton.Dock = DockStyle.Right;
            // Clearing goes through the Value setter, so the text empties and ValueChanged fires
            // if a number was held.
            _eraseButton.Click += delegate { Value = null; };

            Controls.Add(_textBox);
            Controls.Add(_eraseButton);
        }

        protected abstract string GetFormatedValue(T value);

        protected abstract T GetValue(string fromText);

        public event EventHandler ValueChanged;

        public T? Value
        {
            get { return _value; }
            set
            {
                _updatingText = true;
                try
                {
                    _textBox.Text = value.HasValue ? GetFormatedValue(value.Value) : String.Empty;
                }
                finally
                {
                    // Reset in finally, so a throwing GetFormatedValue cannot leave later typing
                    // ignored.
                    _updatingText = false;
                }
                SetValue(value);
            }
        }

        public int MaxLength
        {
            get { return _textBox.MaxLength; }
            set { _textBox.MaxLength = value; }
        }

        public bool ShowEraseButton
        {
            get { return _eraseButton.Visible; }
            set { _eraseButton.Visible = value; }
        }

        private void SetValue(T? value)
        {
            // Setting the same value again, null over null included, raises no event.
            if (Equals(_value, value))
                return;
            _value = value;
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (_updatingText)
                return;
            // Blank text, and text for which GetValue throws FormatException or OverflowException,
            // all give null; other exceptions propagate.
            T? value = null;
            try
            {
                if (_textBox.Text.Trim().Length > 0)
                    value = GetValue(_textBox.Text.Trim());
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            SetValue(value);
        }

        /// <summary>
        /// Once the user leaves the box, the text shows the value in its usual format.
        /// </summary>
        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            // Unparsable text leaves _value null and the typed text stays; otherwise assigning
            // Value rewrites the text, and SetValue sees no change, so no event fires.
            if (_value.HasValue && _textBox.Text != GetFormatedValue(_value.Value))
                Value = _value;
        }
    }
}
