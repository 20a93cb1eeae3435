/*
 * Static helpers for word masking and search, name validation, login freshness, classifying stage
 * objects and equipment, and counting assets that refill over time. The two string searches share
 * one pattern: a case-insensitive IndexOf precheck, then an escaped regex with optional
 * case-insensitivity and whole-word boundaries. The only state kept is the lazily built heart
 * table that ReplaceAsteriskString uses.
 */
using ProtoBuf;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace SytaVia
{
	using System.Linq;

	[ProtoContract(ImplicitFields = ImplicitFields.AllFields)]
	public static class Util
	{
		/// <summary>
		/// Once filled, entry n holds n heart symbols, from the empty string at 0 up to ten hearts
		/// at 10.
		/// </summary>
		static string[] mAsterisk = null;

		public static string ReplaceAsteriskString(
			string sourceString,
			string findString,
			bool ignoreCase = false,
			bool checkCompleteWord = false)
		{
			// Built on the first call; each slot is stored before the next symbol is appended,
			// which gives slot i exactly i symbols.
			if ( null == mAsterisk )
			{
				mAsterisk = new string[11];
				var sb = new StringBuilder();
				for ( int i = 0; i < mAsterisk.Length; ++i )
				{
					mAsterisk[i] = sb.ToString();
					sb.Append("♥");
				}
			}

			// The precheck always ignores case, so it only skips regex work when no
			// case-insensitive match exists; a null source or find string throws here. An empty
			// find string passes and matches everywhere, but is replaced with the empty slot 0, so
			// the text comes back unchanged.
			if ( sourceString.IndexOf(findString, StringComparison.CurrentCultureIgnoreCase) < 0 ) 
				return sourceString;
			
			findString = Regex.Escape(findString);
			Regex regexp;
			var options = ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
			if (checkCompleteWord)
			{
				// \b needs a word character on one side, so a find string that starts or ends with
				// a symbol only matches where a word character sits next to that symbol.
				regexp = new Regex(@"\b" + findString + @"\b", options);
			}
			else
			{
				regexp = new Regex(findString, options);
			}

			// Length is measured after escaping and capped at 10, and every match gets the same
			// mask: "cat" becomes three hearts, "a.b" four because the dot is escaped, and a
			// 15-character word ten.
			var length = Math.Min(findString.Length, mAsterisk.Length - 1);
			return regexp.Replace(sourceString, mAsterisk[length]);
		}
		
		public static bool ContainsString(
			string sourceString,
			string findString,
			bool ignoreCase = false,
			bool checkCompleteWord = false)
		{
			// Same precheck and pattern building as ReplaceAsteriskString, but it reports whether
			// the regex finds a match instead of replacing.
			if (sourceString.IndexOf(findString, StringComparison.CurrentCultureIgnoreCase) < 0)
				return false;

			findString = Regex.Escape(findString);
			Regex regexp;
			var options = ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None;
			if (checkCompleteWord)
			{
				regexp = new Regex(@"\b" + findString + @"\b", options);
			}
			else
			{
				regexp = new Regex(findString, options);
			}

			return regexp.IsMatch(sourceString);
		}

		/// <summary>
		/// 마지막 업데이트 시간으로 로그인 진행 여부 확인 로직
		/// </summary>
		/// <param name="currTime">현재 시</param>
		/// <param name="lastUpdateTime">마지막 유저 업데이트 시간</param>
		/// <returns>true : 정상 로그인 처리, false : 로그인 에러(클라이언트에 Retry Bypass로 답해줘야한다.)</returns>
		public static bool CheckLogonByUpdateTime(DateTime currTime, DateTime lastUpdateTime)
		{
			// True only while the last update is under 70 seconds old, so 69.9 s passes and 70 s
			// fails; a last update later than currTime gives a negative span and also passes.
			return (currTime - lastUpdateTime).TotalMilliseconds < 1000 * 70;
		}

		public static bool IsUsableCharacter(string name, CheckCharacterOption option, LanguageType languageType)
		{
			// Null or empty names fail before the option is read, so the * in the final pattern
			// never accepts an empty name.
			if (name == null || name == string.Empty)
				return false;

			if (option == null)
			{
				// A missing option means the strictest set: no spaces, no line breaks, no special
				// characters, and the Hangul range starting at 가.
				option = new CheckCharacterOption
				{
					CheckValidSpaceType = CheckValidSpaceType.DO_NOT_ALLOW,
					AllowConsonant = false,
					AllowLineBreak = false,
					AllowSpecialLetter = false
				};
			}

			// One character class is built up; letters, digits, the CJK range 一 to 龥 and a Hangul
			// range are always allowed, and every character of the name must fall inside the
			// class.
			StringBuilder inputT = new StringBuilder("^[a-zA-Z0-9一-龥");

			//python에서는 \s도 있었는데 &nbsp;등 띄어쓰기로 파킹되는 캐릭터도 있었음
			if (option.CheckValidSpaceType == CheckValidSpaceType.ALLOW)
			{
				// allow words & space anywhere
				inputT.Append(" ");
			}
			else if (option.CheckValidSpaceType == CheckValidSpaceType.ALLOW_ONLY_MIDDLE)
			{
				// Leading or trailing spaces fail, but spaces inside the name, even several in a
				// row such as "a  b", still pass.
				if (name.First() == ' ' || name.Last() == ' ')
					return false;
				
				//allow words & space
				inputT.Append(" ");
			}
			
			// Both Chinese locales also accept the · middle dot.
			switch (languageType)
			{
				case LanguageType.ZH_CN:
					inputT.Append("·");
					break;
				case LanguageType.ZH_TW:
					inputT.Append("·");
					break;
			}
			
			// 공백 의미 : 캐릭터 이름에서는 Space가 불가능하지만 메일에서는 
			if (option.AllowLineBreak)
				inputT.Append("\n");
			
			// ㄱ-힣 runs from U+3131 to U+D7A3, so lone jamo pass as well; 가-힣 is the syllable block
			// U+AC00 to U+D7A3.
			if (option.AllowConsonant)
				inputT.Append("ㄱ-힣");
			else
				inputT.Append("가-힣");

			if (option.AllowSpecialLetter)
			{
				// The hyphen, backslash, pipe and brackets are escaped so that they count as
				// literal characters, not as ranges or the end of the class.
				inputT.Append(@"~`!@#$%^&*()\-_=+\\\|\[\]{};:\'"",.<>\/?");
			}
			
			inputT.Append("]*$");
			
			string inputTT = inputT.ToString();
			// Under the default option "Hero 1" fails because a space is not in the class, while
			// with ALLOW it passes.
			return Regex.IsMatch(name, inputTT);
		}
		
		public static bool CheckPvPTarget(StageObjectKey objectKey)
		{			
			// PC, NPC, friend, enemy, break-in and pet kinds count as PvP targets; every other
			// kind, NONE included, returns false.
			switch (objectKey.Kind)
			{
				case StageObjectKind.PC:
				case StageObjectKind.NPC:
				case StageObjectKind.FRIEND:
				case StageObjectKind.ENEMY_PC:
				case StageObjectKind.ENEMY_NPC:
				case StageObjectKind.BREAK_IN_FRIEND:
				case StageObjectKind.BREAK_IN_ENEMY_PC:
				case StageObjectKind.PET:
					return true;
				default:
					return false;
			}
		}

		public static CombatType GetCombatType(ItemEquipType primaryEquipType, ItemEquipType secondaryEquipType)
		{
			if (secondaryEquipType == ItemEquipType.NONE)
			{
				return CombatType.DUAL;
			}
			// The primary type picks the combat type; KNUCKLE maps to MARTIALARTS and any unlisted
			// type to NONE.
			switch (primaryEquipType)
			{
				case ItemEquipType.ONEHAND:
					return CombatType.ONEHAND;
				case ItemEquipType.BOW:
					return CombatType.BOW;
				case ItemEquipType.ROD:
					return CombatType.ROD;
				case ItemEquipType.POLEARM:
					return CombatType.POLEARM;
				case ItemEquipType.KNUCKLE:
					return CombatType.MARTIALARTS;
				default:
					return CombatType.NONE;
			}
		}

		public static bool IsDualWeapon( ItemEquipType primaryEquipType, ItemEquipType secondaryEquipType )
		{
			// True only when both slots hold one of the same five weapon types, in any pairing
			// such as BOW with ONEHAND; a miss in the inner switch breaks out to false.
			switch ( primaryEquipType )
			{
				case ItemEquipType.ONEHAND:
				case ItemEquipType.POLEARM:
				case ItemEquipType.BOW:
				case ItemEquipType.ROD:
				case ItemEquipType.KNUCKLE:
					switch ( secondaryEquipType )
					{
						case ItemEquipType.ONEHAND:
						case ItemEquipType.POLEARM:
						case ItemEquipType.BOW:
						case ItemEquipType.ROD:
						case ItemEquipType.KNUCKLE:
							return true;
					}
					break;
			}	// end switch

			return false;
		}

		public static bool CheckLookEquipment(ItemEquipType equipType)
		{
			if ( equipType == ItemEquipType.LOOK_ARMOR || equipType == ItemEquipType.LOOK_WING )
				return true;
			return false;
		}

		public static bool CheckGatheringEquipment(ItemEquipType equipType)
		{
			// The fishing rod and the three harvest tools are the only gathering equipment.
			switch ( equipType )
			{
				case ItemEquipType.FISHINGROD:
				case ItemEquipType.HARVEST_AXE:
				case ItemEquipType.HARVEST_PICK:
				case ItemEquipType.HARVEST_GLOVE:
					return true;
			}
			return false;
		}
		
		public static int GetRechargeAssetCountMin(int amount, int maxCount, int refillMin, DateTime utcTime, DateTime currentUtcTime)
		{
			// A positive stored amount is returned as it is, even above maxCount; the time-based
			// refill applies only to zero or negative amounts.
			if (0 < amount)
				return amount;
		
			var generatedMin = (long)(currentUtcTime - utcTime).TotalMinutes;
			// Full after refillMin × maxCount minutes: with refill 5 and max 10 that is 50
			// minutes, while 23 minutes yields 23 / 5 = 4.
			if (generatedMin >= refillMin * maxCount)
				return maxCount;
			
			return Math.Min(maxCount, (int)(generatedMin / refillMin));
		}
		
		
		public static int GetRechargeAssetCountSec(int maxCount, int generateTotalTime, DateTime utcTime, DateTime currentUtcTime)
		{
			// Grows linearly over generateTotalTime seconds: max 5 over 3600 s at 1800 s gives 5 ×
			// 1800 / 3600 = 2; multiplying first in long arithmetic keeps precision before the
			// truncating division.
			var generatedSec = (long)(currentUtcTime - utcTime).TotalSeconds;
			if (generatedSec >= generateTotalTime)
				return maxCount;
			
			return Math.Min(maxCount, (int)(maxCount * generatedSec / generateTotalTime));
		}
	}
}
