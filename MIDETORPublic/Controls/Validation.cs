using System.Windows.Forms;

namespace MIDETORPublic
{
    /// <summary>
    /// Result of IValidateable.PerformValidate. The controls name the same three outcomes in
    /// several ways, so each name is kept as an alias of its outcome: passed, failed, warning.
    /// NOT_VALIDATE is what the picture and code-filter controls return when nothing is wrong.
    /// </summary>
    public enum ValidatedType
    {
        Ok = 0, OK = Ok, Success = Ok, Successful = Ok, Validated = Ok, VALIDATED = Ok,
        ValidatedSuccess = Ok, Normal = Ok, match = Ok, Default = Ok, NOT_VALIDATE = Ok,
        InValidate = 1, NotValidate = InValidate, NOT = InValidate, mismatch = InValidate,
        Empty = InValidate, NullError = InValidate, ValidatedError = InValidate,
        DifferentIsCCV = InValidate, HingJin = InValidate,
        Warning = 2, WARNING = Warning, ValidatedWarning = Warning
    }

    /// <summary>Where Utility.LayoutLabel puts a control's OwnedLabel.</summary>
    public enum LableLayout
    {
        None,
        /// <summary>Left of the control, text right-aligned against it.</summary>
        lrm_left,
        /// <summary>Left of the control, text left-aligned.</summary>
        LEFT_OUTSIDE,
        /// <summary>Above the control, as wide as it.</summary>
        TOP
    }

    /// <summary>Kind of number a numeric input accepts.</summary>
    public enum ValueTypes
    {
        vtInteger,
        vtDouble
    }

    /// <summary>
    /// An input that checks its own value and carries its caption label (OwnedLabel) and group
    /// title (OwnedTitle), which Utility.LayoutLabel keeps beside it.
    /// </summary>
    public interface IValidateable
    {
        bool Mustable { get; set; }
        string Descript { get; set; }
        Label OwnedLabel { get; set; }
        LableLayout LabelLayout { get; set; }
        bool AutoLayoutLabel { get; set; }
        Label OwnedTitle { get; set; }
        ValidatedType PerformValidate();
    }

    /// <summary>The grid members the export routines of IOctrl read.</summary>
    public interface IGrid
    {
        string Name { get; set; }
        int RowCount();
        int ColumnCount(bool visible);
        int NextVisibleColumn(int index);
        string ColumnText(int index);
        object Value(int rowIndex, int columnIndex);
    }
}

namespace MIDETORPublic.ctrlpublic
{
    // Named by a using directive of 013; nothing of it is called.
    internal static class ControlsNamespaceMark { }
}
