/*
 * Appends one cost record to a tab-separated EGA text file in one of three layouts chosen by
 * EGA_Type: 1 for data load, 2 for cost summary and 3 for CFC. Each call opens the file, writes
 * that layout's header only when p_bIsFirstTime is true, derives the planner alias and costing
 * method, writes the record row, then closes the file. A caller writing many records therefore
 * passes p_bIsFirstTime true once to get a single header. It also reads and sets static fields of
 * the partial class such as PartNumber, s_effective, rnt_freq and isDefaultCFC.
 */
using System;
using System.IO;
using Navigator.Common.Interface;
using Navigator.Common.DataTypes;

namespace Navigator.Common
{
	/// <summary>
	/// Converter Utilty class for conversion
	/// </summary>
	public partial class Convertor
	{
		private static void WriteToFileEGA(PartCostDetails costDetails, int EGA_Type, Object p_FullPath, Boolean p_bIsFirstTime)
		{
			string Country = string.Empty;
			FileStream EGAFile = null;
			StreamWriter EGAWriter;
			string strUnitType = null;

			// "C = Commodity" maps to home and "E = Service Part" to host; any other part type
			// leaves strUnitType null, which concatenates as empty text.
			if (costDetails.PART_TYPE == "C = Commodity")
				strUnitType = "home";
			else if (costDetails.PART_TYPE == "E = Service Part")
				strUnitType = "host";


			// Only the first element returned by Find_Reg is used, and Country appears only in the
			// data-load row.
			Country = (String)Find_Reg(costDetails.REGION, '.', ',')[0];


			// Append creates the file if it is missing and writes at its end; FileShare.None keeps
			// other opens out until the Close at the end of the method.
			EGAFile = new FileStream((string)p_FullPath, FileMode.Append, FileAccess.Write, FileShare.None);

			EGAWriter = new StreamWriter(EGAFile);
			switch (EGA_Type)
			{
				case 1:
					{
						// The data load header is written only when p_bIsFirstTime is true.
						if (p_bIsFirstTime)
							EGAWriter.Write("Action" + "\t" + "XXX-CEQUENCE" + "\t" + "CType" + "\t" + "spc1" + "\t" + "Region" + "\t" + "spc2" + "\t" + "Country" + "\t" + "PN" + "\t" + "PN Description" + "\t" + "Weight" + "\t" + "PC" + "\t" + "PC Description" + "\t" + "Home/Host" + "\t" + "APC" + "\t" + "APC Description" + "\t" + "Currency" + "\t" + "Planner" + "\t" + "Effectivity in Weeks" + "\t" + "Effectivity Date(MM/DD/YYYY)" + "\t" + "Goods Supplier ID" + "\t" + "Goods Supplier Name" + "\t" + "Averaging Period" + "\t" + "Costing Method" + '\n');
						break;
					}
				// The summary and frequency layouts write their header only when p_bIsFirstTime
				// is true.
				case 2:
					{
						high_liter("Please wait while EGA file is generated for Summary...", "REG");
						if (p_bIsFirstTime)
							EGAWriter.Write("Action" + "\t" + "Site" + "\t" + "Part_No" + "\t" + "Part Description" + "\t" + "Weight" + "\t" + "Unit type" + "\t" + "Family Type" + "\t" + "Family Description" + "\t" + "Currency" + "\t" + "Planner" + "\t" + "Supplier" + "\t" + "Supplier Name" + '\n');
						break;
					}
				case 3:
					{
						high_liter("Please wait while EGA file is generated for CFC...", "REG");
						if (p_bIsFirstTime)
							EGAWriter.Write("Part_Number" + "\t" + "HOST OR HOME" + "\t" + "REGION <wild card>" + "\t" + " WEEKS" + "\t" + " CURRENCY" + '\n');
						break;
					}
			}


			string alias = null;
			// When the alias lookup returns null the raw planner code is used; when PLANNER_CD is
			// null the planner column is left empty.
			if (costDetails.PLANNER_CD != null)
			{
				alias = Get_Alias_from_Datafence(costDetails.PLANNER_CD, "TABLE", "");
				if (alias == null)
				{
					alias = costDetails.PLANNER_CD;
				}
			}

			string costingmethodtype = string.Empty;
			// Only "APA" gives the literal text "NULL"; any other value, null included, gives
			// "Frozen".
			if (costDetails.COSTING_METHOD_TYPE == "APA")
				costingmethodtype = "NULL";
			else
				costingmethodtype = "Frozen";
                        // A zero week becomes 13, and this is written back into costDetails, so
                        // the caller's object keeps the change.
                        if (costDetails.EFFECTIVITY_WEEK == 0)
                                 costDetails.EFFECTIVITY_WEEK = 13;


			switch (EGA_Type)
			{
				//EGA for Dataload
				case 1:
        				// The part number and effectivity date come from the static fields
        				// PartNumber and s_effective, not from costDetails.
        				EGAWriter.Write("CE" + "\t" + "XXX-CEQUENCE" + "\t" + string.Format("{0}", costDetails.COST_TS) + "\t" + "NULL" + "\t" + costDetails.REGION + "\t" + "Null" + "\t" + Country + "\t" + PartNumber + "\t" + costDetails.PART_DESC + "\t" + costDetails.WEIGHT + "\t" + costDetails.PC_NAME + "\t" + string.Format("{0}", costDetails.PC_DESC) + "\t" + strUnitType + "\t" + costDetails.APCCode + "\t" + costDetails.APCDESC + "\t" + costDetails.CURRENCY + "\t" + alias + "\t" + costDetails.EFFECTIVITY_WEEK + "\t" + s_effective + "\t" + costDetails.SUPPLIERCODE + "\t" + costDetails.SupplierCodeDescription + "\t" + costDetails.AVERAGING_PERIOD + "\t" + costingmethodtype);
        				EGAWriter.WriteLine();
					break;
				//EGA for COST SUMMARY
				case 2:
					if (costDetails.PART_TYPE == "C = Commodity")
						strUnitType = "home";
					else if (costDetails.PART_TYPE == "E = Service Part")
						strUnitType = "host";
					// Part code and supplier code are each wrapped in quotes. A weight of 2.34567
					// is written as 2.346.
					EGAWriter.Write("CE" + "\t" + Core.ApplicationHeader.LocalPerSite + "\t" + '"' + costDetails.PART_CODE + '"' + "\t" + costDetails.PART_DESC + "\t" + string.Format("{0:G29}", Math.Round(costDetails.WEIGHT, 3)) + "\t" + strUnitType + "\t" + costDetails.DPQ + "\t" + costDetails.DPQ_DESC + "\t" + costDetails.CURRENCY + "\t" + alias + "\t" + '"' + costDetails.SUPPLIERCODE + '"' + "\t" + costDetails.SupplierCodeDescription);
					EGAWriter.WriteLine();
					break;
				case 3:
					// With WEEKS null no row is written, although the header may already have been
					// written.
					if (costDetails.WEEKS != null)
					{
						// Unlike the earlier mapping, every type other than commodity becomes host
						// here.
						if (costDetails.PART_TYPE == "C = Commodity")
							strUnitType = "home";
						else
							strUnitType = "host";

						string Currency = costDetails.CURRENCY;

                                                // rnt_freq keeps up to four characters of CFC_HIGH's
                                                // text or up to five of CFC_LOW's; a high value of
                                                // 12.3456 gives "12.3". Any other TCQ leaves
                                                // rnt_freq unchanged.
                                                if (costDetails.TCQ == "High Cost")
							rnt_freq = ((costDetails.CFC_HIGH).ToString().Substring(0, Math.Min(4, (costDetails.CFC_HIGH).ToString().Length)));
						else if (costDetails.TCQ == "Low Cost")
							rnt_freq = ((costDetails.CFC_LOW).ToString().Substring(0, Math.Min(5, (costDetails.CFC_LOW).ToString().Length)));
						String region = costDetails.CFC_REGION;

                                                // A null region and "DEFAULT" both become the
                                                // wildcard and set isDefaultCFC to "Y"; nothing here
                                                // sets it back.
                                                if (region != null)
						{
							if (region == "DEFAULT")
							{
                                                                region = "* <wild card>";
								isDefaultCFC = "Y";

							}
						}
						else
						{
							region = "* <wild card>";
							isDefaultCFC = "Y";
						}
						EGAWriter.Write(costDetails.PART_CODE + "\t" + strUnitType + "\t" + region + "\t" + costDetails.WEEKS + "\t" + Currency);
						EGAWriter.WriteLine();

					}
					break;
			}
			// With an EGA_Type other than 1 to 3 nothing is written, but the file is still opened,
			// which creates it if missing, and closed.
			EGAWriter.Flush();
			EGAWriter.Close();
		}
	}
}
