/*
 * Declares a report command service with no members besides a parameterless constructor.
 */
namespace VALNEVIK.Huxley.RF.Reports.Presentation.Design.Services
{
    class ReportCommandService
    {
        public ReportCommandService()
        {
        }
    }
}
