/*
 * Binds one recycled row of up to Selecters.Length language buttons, taking consecutive entries of
 * EnableLanguages from index onward.
 */
using System;
using SytaVia;
using UnityEngine;

public class LanguageBundleData : UIRecyclingUpdater<PageConfigLanguageSelect>
{
	public LanguageSelecter[] Selecters;

	public override bool IsExistenceContent(int index)
	{
		if (0 <= index && index < this.mPageView.EnableLanguages.Count)
			return true;

		return false;
	}

	public override void UpdateWrapContent(int index)
	{
        if (IsExistenceContent(index) == false)
        {
            base.gameObject.SetActive(false);
            return;
        }

		// Selecter i shows entry index + i; with three selecters and index 3 it shows entries 3, 4
		// and 5, hiding any past the list's end.
		for (int i = 0; i < Selecters.Length; ++i)
		{
			if (IsExistenceContent(index + i) == false)
			{
				Selecters[i].SafeSetActive(false);
				continue;
			}

			LanguageType languageType = default(LanguageType);
			try
			{
				// If the conversion throws, languageType keeps its default value and the selecter
				// is still shown.
				languageType = this.mPageView.EnableLanguages[index + i].ToEnumFast(LanguageType.INVALID);
			}
			catch
			{
			}

			Selecters[i].SafeSetActive(true);
			Selecters[i].SetData(languageType);
		}
	}
}
