// Stand-in for the DateTimePicker of AvalonControlsLibrary, which no registry serves: a text box
// in which a person sets a date and a time, starting at the current ones.
using System;
using System.Windows.Controls;

namespace AC.AvalonControlsLibrary.Controls
{
    public class DateTimePicker : TextBox
    {
        private DateTime dateTimeSelected = DateTime.Now;

        public DateTimePicker()
        {
            Text = dateTimeSelected.ToString();
        }

        /// <summary>
        /// The date and time typed in; while the text is not one, the last that was.
        /// </summary>
        public DateTime DateTimeSelected
        {
            get
            {
                DateTime typed;
                if (DateTime.TryParse(Text, out typed)) dateTimeSelected = typed;
                return dateTimeSelected;
            }
        }
    }
}
