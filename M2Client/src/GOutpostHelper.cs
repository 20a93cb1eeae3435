/*
 * Chooses one proud rank to report. Entries are kept only if their type name has a Ranking_Report
 * row whose REPORT flag is true. Of those, the smallest rank number wins.
 */
using System;
using System.Collections.Generic;
using SytaVia;

public static class GOutpostHelper {
	public static ProudRank GetHighestProudRank(List<ProudRank> proudRankList)
	{
		// A null list yields null, as does a list where every entry is filtered out.
		if (proudRankList == null)
			return null;

		List<ProudRank> validProudRankList = new List<ProudRank>();
		
		for(int i=0; i < proudRankList.Count; i++) {
			ProudRank proudRank = proudRankList[i];
			string proudType = proudRank.Type.ToString();
			Ranking_Report_Data reportData = M2TableDB.Ranking_Report.GetDataByNAME(proudType);

			if (reportData == null)
				continue;

			if (StringExt.ToBoolIgnoreCase(reportData.REPORT) == false)
				continue;

			// Drops entries ranked numerically worse than the row's cutoff; for example, rank 12
			// against RANKING 10 is skipped, while rank 10 is kept.
			if (proudRank.Rank > reportData.RANKING)
				continue;

			validProudRankList.Add(proudRank);
		}

		if (validProudRankList.Count == 0)
			return null;

		ProudRank targetProudRank = validProudRankList[0];

		for (int i = 1; i < validProudRankList.Count; ++i) {
			ProudRank proudRank = validProudRankList[i];
			
			if (proudRank.Rank < targetProudRank.Rank) {
				targetProudRank = proudRank;
			}
			else if (proudRank.Rank == targetProudRank.Rank) {
				Ranking_Report_Data proudData = M2TableDB.Ranking_Report.GetDataByNAME(proudRank.Type.ToString());
				Ranking_Report_Data targetData = M2TableDB.Ranking_Report.GetDataByNAME(targetProudRank.Type.ToString());

				if (proudData.INDEX < targetData.INDEX) {
					targetProudRank = proudRank;
				}
			}
		}

		return targetProudRank;
	}
}
