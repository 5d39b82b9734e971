/*
 * Holds a GAEB project's name, label, description and currency, which start from StringTable
 * defaults; CopyProjectInfo overwrites them from a GX_PrjInfo but leaves ProjectInfo and Factor
 * untouched.
 */
using GaebToolBoxV320;

namespace ExcelExport
{
	public class ProjectInfoCopy
	{
		public string Description = StringTable.GetString3();
		public string ProjectName = StringTable.GetString3();
		public string ProjectLabel = StringTable.GetString3();
		public string Currency = StringTable.GetDefaultCurrency();

		public GX_PrjInfo ProjectInfo;
		public double Factor = 0.0;

		public void CopyProjectInfo(GX_PrjInfo projectInfo)
		{
			this.ProjectName = projectInfo.NamePrj;
			this.ProjectLabel = projectInfo.LblPrj;

			GX_FText descriptionText = projectInfo.Descrip();
			if (descriptionText != null)
			{
				this.Description = descriptionText.gText;
			}

			// Cur is preferred; CurLbl is used only when Cur equals the StringTable placeholder,
			// and if both do the default currency stays.
			if (projectInfo.Cur != StringTable.GetString3())
			{
				this.Currency = projectInfo.Cur;
			}
			else
			{
				if (projectInfo.CurLbl != StringTable.GetString3())
				{
					this.Currency = projectInfo.CurLbl;
				}
			}
		}
	}
}
