/*
 * Builds a stats readout from scorekeeper's static counters and reveals it line by line on a set
 * of text objects. Start fills cLine[9], waits one second, then asks guiLines[0] to print
 * cLine[0]. Each later PrintNextLine message, such as the one TextConsoleController sends upward
 * when it finishes a line, advances currentLine and hands the matching cLine entry to the next
 * text object. guiLines and cLine need at least ten entries, indices 0 to 9; this class sets only
 * the last one.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class EndConsoleController : MonoBehaviour
{
	/// <summary>
	/// Index of the line most recently handed out; it is 0 for the line Start prints.
	/// </summary>
	public int currentLine;

	public GameObject[] guiLines;

	public string outputLines;

	public string outputLines2;

	public string[] cLine;

	public virtual void Update()
	{
	}

	public virtual IEnumerator Start()
	{
		GenerateOutputString();
		// GenerateOutputString runs before the delay, so cLine[9] is filled well before the reveal
		// can reach it.
		yield return new WaitForSeconds(1f);
		guiLines[0].SendMessage("PrintLineOfText", cLine[0]);
	}

	public virtual void PrintNextLine()
	{
		currentLine = checked(currentLine + 1);
		// The bound stops at index 9: after the tenth line finishes, currentLine becomes 10 and
		// nothing more is printed.
		if (currentLine < 10) guiLines[currentLine].SendMessage("PrintLineOfText", cLine[currentLine]);
	}

	public virtual void GenerateOutputString()
	{
		// Alternates fixed label strings with counter values; op_Addition appends each value's
		// text form, giving one long run with no line breaks.
		outputLines = "00fx0015b0_ToTal_caRnaGe";
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_bots_destroyed);
		outputLines = RuntimeServices.op_Addition(outputLines, "_0a_00x2a34f00_toTAl_ToiL");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_total_chores);
		outputLines = RuntimeServices.op_Addition(outputLines, "_f3_010x2f0c_COok_cOOk");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_total_stove);
		outputLines = RuntimeServices.op_Addition(outputLines, "_e2_3f1a0020_dUstY_cHiNA");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_total_dusting);
		outputLines = RuntimeServices.op_Addition(outputLines, "_da_5afxd100_fIrePLace_PoKinG");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_total_fireplace);
		outputLines = RuntimeServices.op_Addition(outputLines, "_1e_100a300f_tOIleT_pluNGinG");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_total_toilet);
		outputLines = RuntimeServices.op_Addition(outputLines, "_g2_052d3a44_boOBTUBE");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_total_TV);
		outputLines = RuntimeServices.op_Addition(outputLines, "_de_01b04b00_toTAl_FAILURES");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_red_chores);
		outputLines = RuntimeServices.op_Addition(outputLines, "_b1_010e10cf0_wAvy_spRInKleRs");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_wavy);
		outputLines = RuntimeServices.op_Addition(outputLines, "_C0_00de10a03_ImPacT_SPriNklerS");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_impact);
		outputLines = RuntimeServices.op_Addition(outputLines, "_0D_0ac004b10_oMNi_spRinkLerS");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_omni);
		outputLines = RuntimeServices.op_Addition(outputLines, "_a0_00ax12c10_tOtaL_sPrinklErs");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_total_sprinklers);
		outputLines = RuntimeServices.op_Addition(outputLines, "_b3_01b04b003_mAx_MetaL");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_max_metal);
		outputLines = RuntimeServices.op_Addition(outputLines, "_d1_00a01c010_stIRCrAZy");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_time_indoors);
		outputLines = RuntimeServices.op_Addition(outputLines, "_c5_aa001b032_rruunAWAy");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_time_outdoors);
		outputLines = RuntimeServices.op_Addition(outputLines, "_d3_1c021d041_maX_faILUres");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_min_score);
		outputLines = RuntimeServices.op_Addition(outputLines, "_f2_2c001f047_MaX_sCorEs");
		outputLines = RuntimeServices.op_Addition(outputLines, scorekeeper.st_max_score);
		// Copies the run into outputLines2 with a newline after the characters at indices 0, 70,
		// 140 and so on, so a 150-character run breaks after its 1st, 71st and 141st characters.
		for (int i = 0; i < Extensions.get_length(outputLines); i = checked(i + 1))
		{
			if (i % 70 == 0)
			{
				outputLines2 = RuntimeServices.op_Addition(outputLines2, outputLines[i]);
				outputLines2 = RuntimeServices.op_Addition(outputLines2, "\n");
			}
			else
			{
				outputLines2 = RuntimeServices.op_Addition(outputLines2, outputLines[i]);
			}
		}
		// The wrapped text becomes the tenth and last line revealed.
		cLine[9] = outputLines2;
	}

	public virtual void Main()
	{
	}
}
