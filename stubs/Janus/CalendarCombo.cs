// Stand-in for the Janus Windows Forms controls (a commercial library no registry serves):
// the date picker of Janus.Windows.CalendarCombo over DateTimePicker.
using System.Drawing;
using System.Windows.Forms;

namespace Janus.Windows.CalendarCombo
{
    public enum VisualStyle { Office2007 }

    public class DropDownCalendarSettings
    {
        private readonly DateTimePicker picker;
        internal DropDownCalendarSettings(DateTimePicker picker) { this.picker = picker; }
        public Font HeaderFont { set => picker.CalendarFont = value; }
        public VisualStyle VisualStyle { get; set; }
    }

    public class CalendarCombo : DateTimePicker
    {
        public CalendarCombo() { DropDownCalendar = new DropDownCalendarSettings(this); }
        public DropDownCalendarSettings DropDownCalendar { get; }
        public VisualStyle VisualStyle { get; set; }
    }
}
