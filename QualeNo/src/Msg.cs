/*
 * Declares two event-handler delegates with the standard sender and EventArgs signature.
 */
namespace QualeNo
{
    using System;
    public delegate void ClickCloseButtonHandle(object sender, EventArgs e);
    public delegate void ClickOkButtonHandle(object sender, EventArgs e);
}
