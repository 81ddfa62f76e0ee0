/*
 * Defines button, check box, slider and tree subclasses that turn off the Selectable control style
 * in their constructors. They still respond to the mouse but do not take input focus from clicks
 * or the Tab key. Each only wraps its base control and adds nothing else.
 */
using System.Windows.Forms;

namespace mosaiceditor
{
    internal class NotSelectableButton : Button
    {
        public NotSelectableButton()
        {
            // Cleared in the constructor so the style is in place before the control is created
            // and shown.
            SetStyle(ControlStyles.Selectable, false);
        }
    }
    internal class NotSelectableCheckBox : CheckBox
    {
        public NotSelectableCheckBox()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }
    /// <summary>
    /// Same focus rule applied to the slider control base.
    /// </summary>
    internal class NotSelectableSlider : DevComponents.DotNetBar.Controls.Slider
    {
        public NotSelectableSlider()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }
    /// <summary>
    /// Same focus rule applied to the tree control base.
    /// </summary>
    internal class NotSelectableAdvTree : DevComponents.AdvTree.AdvTree
    {
        public NotSelectableAdvTree()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }
}
