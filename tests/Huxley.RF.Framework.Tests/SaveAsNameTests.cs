/*
 * Checks save-as name rules. An accepted name sets IsValid true. A rejected name makes the setter
 * throw ApplicationException and leaves IsValid false. Report names reject empty, colon and slash;
 * form names allow a colon.
 */
using System;
using VALNEVIK.Huxley.RF.Forms.Presentation.Controls;
using VALNEVIK.Huxley.RF.Reports.Presentation.Controls;
using Xunit;

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    public class SaveAsNameTests
    {
        [Fact]
        public void AReportNameIsSavedWhenItHasNoForbiddenCharacter()
        {
            var info = new ReportSaveAsInfo { ReportName = "Monthly sales" };

            Assert.True(info.IsValid);
        }

        [Theory]
        [InlineData("", "mandatory")]
        [InlineData("Sales: 2024", "can not contain")]
        [InlineData("a/b", "can not contain")]
        public void ARejectedReportNameThrowsAndStaysInvalid(string name, string message)
        {
            var info = new ReportSaveAsInfo();

            var error = Assert.Throws<ApplicationException>(() => info.ReportName = name);

            // Only part of the message is matched, for example "mandatory" for the empty name.
            Assert.Contains(message, error.Message);
            Assert.False(info.IsValid);
        }

        [Fact]
        public void AFormNameMayHoldAColonButNoPathCharacter()
        {
            var info = new FormSaveAsInfo { FormName = "Invoice: plain" };
            Assert.True(info.IsValid);

            Assert.Throws<ApplicationException>(() => info.FormName = "Invoice*");
            // A rejected set also clears the validity that the earlier accepted name gave.
            Assert.False(info.IsValid);
            Assert.Throws<ApplicationException>(() => info.FormName = null);
        }
    }
}
