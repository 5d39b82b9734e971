/*
 * Empty helper class; its only member is a constructor doing nothing.
 */
namespace ExcelExport
{
    internal class ReservedHelper
    {
        public ReservedHelper()
        {
        }
    }
}
