/*
 * Serves a fixed set of texts by index from one UTF-8 byte block. Each getter checks its own slot
 * in CachedStrings and, on a miss, calls Decode with that slot, a byte offset and a byte length;
 * Decode converts the slice and stores it in the slot. The static constructor builds both arrays
 * before any getter runs, and nothing here writes the byte block after that. Slots 0 to 400 have
 * numbered getters. Slots 401 to 470 have descriptive names and cover one byte each, except two
 * empty entries.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
/// <summary>
/// The layout and CharSet settings only matter if instances are marshaled to native code. Every
/// member here is static, so they do not change how the texts are decoded.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class StringTable
{
	/// <summary>
	/// All texts share this one block. Each getter reads a fixed byte range from it. The ranges run
	/// back to back with no gaps: each offset equals the previous offset plus the previous length,
	/// for example 0+3=3, then 3+7=10, then 10+7=17. The last range is 9770+1, so the block must
	/// hold at least 9771 bytes. The static constructor assigns it before the first getter runs.
	/// </summary>
	internal static byte[] Utf8Data;

	/// <summary>
	/// One slot per getter, indexes 0 to 470, so the array needs at least 471 entries. A null slot
	/// means the text has not been decoded yet. The static constructor assigns it; a shorter array
	/// would throw IndexOutOfRangeException.
	/// </summary>
	internal static string[] CachedStrings;

	/// <summary>
	/// The texts are not part of these sources: the block is zero-filled, large enough for every
	/// slice, so each getter decodes its length in zero bytes.
	/// </summary>
	static StringTable()
	{
		// A static constructor runs once, before any static member is first used, and the runtime
		// holds other threads back until it finishes. No getter can see Utf8Data or CachedStrings
		// unset. 9771 is where the last range ends, 9770+1.
		StringTable.Utf8Data = new byte[9771];
		// Every slot starts null, so the first call to each getter decodes and later calls do not.
		// Nothing fills the cache ahead of use.
		StringTable.CachedStrings = new string[471];
	}

	/// <summary>
	/// Decodes one slice of Utf8Data and stores it in slot index, so every later call for that slot
	/// returns the same string instance without decoding again. There is no lock. Two threads
	/// asking for the same slot at once may both decode it, and the last write wins. Both results
	/// hold the same text, because the bytes are never changed here.
	/// </summary>
	private static string Decode(int index, int offset, int length)
	{
		// offset and length count bytes, not characters. Each slice must start and end on a UTF-8
		// character boundary. A slice that cuts a multi-byte sequence decodes with U+FFFD
		// replacement characters instead of failing. An offset or length that runs past the end of
		// Utf8Data throws ArgumentOutOfRangeException, and a null Utf8Data throws
		// ArgumentNullException.
		string result = Encoding.UTF8.GetString(StringTable.Utf8Data, offset, length);
		// The slot written must be the same slot the caller checked with ??. If the two indexes
		// differ, the checked slot stays null and is decoded on every call, while another getter's
		// slot is filled with the wrong text.
		StringTable.CachedStrings[index] = result;
		// Returns the local it just decoded rather than reading the slot back. The caller still
		// gets its result if another thread writes the same slot at that moment.
		return result;
	}

	public static string GetString0()
	{
		// The first range starts at byte 0. Nothing in the block comes before it.
		return StringTable.CachedStrings[0] ?? StringTable.Decode(0, 0, 3);
	}

	public static string GetString1()
	{
		// Starts at 3 because entry 0 covers bytes 0 to 2. Ends at 3+7=10, where entry 2 begins.
		return StringTable.CachedStrings[1] ?? StringTable.Decode(1, 3, 7);
	}

	public static string GetString2()
	{
		// 10 = 3+7. This range ends at 10+7=17, where both the empty entry 3 and the 9-byte entry
		// 4 begin.
		return StringTable.CachedStrings[2] ?? StringTable.Decode(2, 10, 7);
	}

	public static string GetString3()
	{
		// A zero-length range decodes to an empty string. The empty string is not null, so ??
		// treats it as cached after the first call, and this getter never decodes twice.
		return StringTable.CachedStrings[3] ?? StringTable.Decode(3, 17, 0);
	}

	public static string GetString4()
	{
		// This range starts at the same offset, 17, as the zero-length entry above. The two do not
		// overlap, because that entry takes no bytes: 17+0=17.
		return StringTable.CachedStrings[4] ?? StringTable.Decode(4, 17, 9);
	}

	public static string GetString5()
	{
		// Bytes 26 to 53, since 26+28=54 is the next entry's offset.
		return StringTable.CachedStrings[5] ?? StringTable.Decode(5, 26, 28);
	}

	public static string GetString6()
	{
		// 54 = 26+28. If any earlier length changed, this offset and every later one would have to
		// move by the same amount, or slices would overlap or skip bytes.
		return StringTable.CachedStrings[6] ?? StringTable.Decode(6, 54, 5);
	}

	public static string GetString7()
	{
		// 59 = 54+5. On a cache hit the ?? never evaluates its right side, so Utf8Data is not
		// touched at all.
		return StringTable.CachedStrings[7] ?? StringTable.Decode(7, 59, 9);
	}

	public static string GetString8()
	{
		// 68 = 59+9, and 68+11=79 is the offset of entry 9.
		return StringTable.CachedStrings[8] ?? StringTable.Decode(8, 68, 11);
	}

	public static string GetString9()
	{
		// 79 = 68+11; this range ends at 79+9=88.
		return StringTable.CachedStrings[9] ?? StringTable.Decode(9, 79, 9);
	}

	public static string GetString10()
	{
		// Repeated calls hand back the same string instance from slot 10, so after the first call
		// two results are equal by reference as well as by value.
		return StringTable.CachedStrings[10] ?? StringTable.Decode(10, 88, 7);
	}

	public static string GetString11()
	{
		// 95 = 88+7 from entry 10; its 5 bytes run up to 99.
		return StringTable.CachedStrings[11] ?? StringTable.Decode(11, 95, 5);
	}

	public static string GetString12()
	{
		return StringTable.CachedStrings[12] ?? StringTable.Decode(12, 100, 4);
	}

	public static string GetString13()
	{
		// Two bytes, from 104 to 105. Two UTF-8 bytes make either one two-byte character or two
		// one-byte ones, so this text has one or two chars.
		return StringTable.CachedStrings[13] ?? StringTable.Decode(13, 104, 2);
	}

	public static string GetString14()
	{
		return StringTable.CachedStrings[14] ?? StringTable.Decode(14, 106, 11);
	}

	public static string GetString15()
	{
		// 117 = 106+11; its 13 bytes run up to 129.
		return StringTable.CachedStrings[15] ?? StringTable.Decode(15, 117, 13);
	}

	public static string GetString16()
	{
		return StringTable.CachedStrings[16] ?? StringTable.Decode(16, 130, 6);
	}

	public static string GetString17()
	{
		// 18 bytes from 136 to 153; 136 is 130+6, the end of entry 16.
		return StringTable.CachedStrings[17] ?? StringTable.Decode(17, 136, 18);
	}

	public static string GetString18()
	{
		return StringTable.CachedStrings[18] ?? StringTable.Decode(18, 154, 11);
	}

	public static string GetString19()
	{
		// Entries 19, 20 and 21 each take 19 bytes, so their offsets step by 19: 165, 184, 203.
		// Entry 22 begins at 203+19=222.
		return StringTable.CachedStrings[19] ?? StringTable.Decode(19, 165, 19);
	}

	public static string GetString20()
	{
		return StringTable.CachedStrings[20] ?? StringTable.Decode(20, 184, 19);
	}

	public static string GetString21()
	{
		return StringTable.CachedStrings[21] ?? StringTable.Decode(21, 203, 19);
	}

	public static string GetString22()
	{
		return StringTable.CachedStrings[22] ?? StringTable.Decode(22, 222, 8);
	}

	public static string GetString23()
	{
		// 230 = 222+8. Three bytes hold at most three characters, and fewer if any character needs
		// more than one byte.
		return StringTable.CachedStrings[23] ?? StringTable.Decode(23, 230, 3);
	}

	public static string GetString24()
	{
		// Entries 24 to 30 are all 4 bytes long, so their offsets climb by 4: 233, 237, 241, 245,
		// 249, 253, 257. Entry 31 starts at 257+4=261.
		return StringTable.CachedStrings[24] ?? StringTable.Decode(24, 233, 4);
	}

	public static string GetString25()
	{
		return StringTable.CachedStrings[25] ?? StringTable.Decode(25, 237, 4);
	}

	public static string GetString26()
	{
		return StringTable.CachedStrings[26] ?? StringTable.Decode(26, 241, 4);
	}

	public static string GetString27()
	{
		return StringTable.CachedStrings[27] ?? StringTable.Decode(27, 245, 4);
	}

	public static string GetString28()
	{
		return StringTable.CachedStrings[28] ?? StringTable.Decode(28, 249, 4);
	}

	public static string GetString29()
	{
		return StringTable.CachedStrings[29] ?? StringTable.Decode(29, 253, 4);
	}

	public static string GetString30()
	{
		return StringTable.CachedStrings[30] ?? StringTable.Decode(30, 257, 4);
	}

	public static string GetString31()
	{
		return StringTable.CachedStrings[31] ?? StringTable.Decode(31, 261, 3);
	}

	public static string GetString32()
	{
		// 264 = 261+3; its 11 bytes run up to 274.
		return StringTable.CachedStrings[32] ?? StringTable.Decode(32, 264, 11);
	}

	public static string GetString33()
	{
		return StringTable.CachedStrings[33] ?? StringTable.Decode(33, 275, 9);
	}

	public static string GetString34()
	{
		// 20 bytes from 284 to 303; 284 is 275+9.
		return StringTable.CachedStrings[34] ?? StringTable.Decode(34, 284, 20);
	}

	public static string GetString35()
	{
		return StringTable.CachedStrings[35] ?? StringTable.Decode(35, 304, 4);
	}

	public static string GetString36()
	{
		return StringTable.CachedStrings[36] ?? StringTable.Decode(36, 308, 3);
	}

	public static string GetString37()
	{
		// 32 bytes from 311 to 342, right after the 3-byte entry 36 at 308.
		return StringTable.CachedStrings[37] ?? StringTable.Decode(37, 311, 32);
	}

	public static string GetString38()
	{
		return StringTable.CachedStrings[38] ?? StringTable.Decode(38, 343, 7);
	}

	public static string GetString39()
	{
		return StringTable.CachedStrings[39] ?? StringTable.Decode(39, 350, 16);
	}

	public static string GetString40()
	{
		return StringTable.CachedStrings[40] ?? StringTable.Decode(40, 366, 10);
	}

	public static string GetString41()
	{
		// 376 = 366+10. This entry and the next both take 28 bytes: 376+28=404, then 404+28=432.
		return StringTable.CachedStrings[41] ?? StringTable.Decode(41, 376, 28);
	}

	public static string GetString42()
	{
		return StringTable.CachedStrings[42] ?? StringTable.Decode(42, 404, 28);
	}

	public static string GetString43()
	{
		return StringTable.CachedStrings[43] ?? StringTable.Decode(43, 432, 12);
	}

	public static string GetString44()
	{
		// Entries 44 and 45 are 5 bytes each: 444+5=449, then 449+5=454.
		return StringTable.CachedStrings[44] ?? StringTable.Decode(44, 444, 5);
	}

	public static string GetString45()
	{
		return StringTable.CachedStrings[45] ?? StringTable.Decode(45, 449, 5);
	}

	public static string GetString46()
	{
		return StringTable.CachedStrings[46] ?? StringTable.Decode(46, 454, 4);
	}

	public static string GetString47()
	{
		return StringTable.CachedStrings[47] ?? StringTable.Decode(47, 458, 6);
	}

	public static string GetString48()
	{
		// 464 = 458+6; its 14 bytes run up to 477.
		return StringTable.CachedStrings[48] ?? StringTable.Decode(48, 464, 14);
	}

	public static string GetString49()
	{
		// 17 bytes from 478 to 494. The getter takes no argument: slot, offset and length are
		// fixed here, so a caller cannot ask for another slice.
		return StringTable.CachedStrings[49] ?? StringTable.Decode(49, 478, 17);
	}

	public static string GetString50()
	{
		// 27 bytes from 495 to 521; 495 is 478+17.
		return StringTable.CachedStrings[50] ?? StringTable.Decode(50, 495, 27);
	}

	public static string GetString51()
	{
		return StringTable.CachedStrings[51] ?? StringTable.Decode(51, 522, 16);
	}

	public static string GetString52()
	{
		return StringTable.CachedStrings[52] ?? StringTable.Decode(52, 538, 14);
	}

	public static string GetString53()
	{
		return StringTable.CachedStrings[53] ?? StringTable.Decode(53, 552, 14);
	}

	public static string GetString54()
	{
		return StringTable.CachedStrings[54] ?? StringTable.Decode(54, 566, 11);
	}

	public static string GetString55()
	{
		// Entries 55 to 58 take 26, 31, 20 and 20 bytes: 577+26=603, 603+31=634, 634+20=654,
		// 654+20=674.
		return StringTable.CachedStrings[55] ?? StringTable.Decode(55, 577, 26);
	}

	public static string GetString56()
	{
		return StringTable.CachedStrings[56] ?? StringTable.Decode(56, 603, 31);
	}

	public static string GetString57()
	{
		return StringTable.CachedStrings[57] ?? StringTable.Decode(57, 634, 20);
	}

	public static string GetString58()
	{
		return StringTable.CachedStrings[58] ?? StringTable.Decode(58, 654, 20);
	}

	public static string GetString59()
	{
		// One of the longer ranges, 101 bytes, from 674 to 774. The next entry starts at 775.
		return StringTable.CachedStrings[59] ?? StringTable.Decode(59, 674, 101);
	}

	public static string GetString60()
	{
		return StringTable.CachedStrings[60] ?? StringTable.Decode(60, 775, 9);
	}

	public static string GetString61()
	{
		// From here a run of 26, 31 and 20 bytes recurs, each run followed by a longer entry:
		// 784+26=810, 810+31=841, 841+20=861, then the 75-byte entry.
		return StringTable.CachedStrings[61] ?? StringTable.Decode(61, 784, 26);
	}

	public static string GetString62()
	{
		return StringTable.CachedStrings[62] ?? StringTable.Decode(62, 810, 31);
	}

	public static string GetString63()
	{
		return StringTable.CachedStrings[63] ?? StringTable.Decode(63, 841, 20);
	}

	public static string GetString64()
	{
		// 75 bytes, from 861 to 935. The next entry starts at 936.
		return StringTable.CachedStrings[64] ?? StringTable.Decode(64, 861, 75);
	}

	public static string GetString65()
	{
		return StringTable.CachedStrings[65] ?? StringTable.Decode(65, 936, 6);
	}

	public static string GetString66()
	{
		return StringTable.CachedStrings[66] ?? StringTable.Decode(66, 942, 26);
	}

	public static string GetString67()
	{
		// The same 26, 31, 20 run as entries 61 to 63, at 942, 968 and 999. It ends at 1019, where
		// the 78-byte entry 69 starts.
		return StringTable.CachedStrings[67] ?? StringTable.Decode(67, 968, 31);
	}

	public static string GetString68()
	{
		return StringTable.CachedStrings[68] ?? StringTable.Decode(68, 999, 20);
	}

	public static string GetString69()
	{
		// 78 bytes from 1019 to 1096.
		return StringTable.CachedStrings[69] ?? StringTable.Decode(69, 1019, 78);
	}

	public static string GetString70()
	{
		return StringTable.CachedStrings[70] ?? StringTable.Decode(70, 1097, 8);
	}

	public static string GetString71()
	{
		return StringTable.CachedStrings[71] ?? StringTable.Decode(71, 1105, 26);
	}

	public static string GetString72()
	{
		return StringTable.CachedStrings[72] ?? StringTable.Decode(72, 1131, 31);
	}

	public static string GetString73()
	{
		return StringTable.CachedStrings[73] ?? StringTable.Decode(73, 1162, 20);
	}

	public static string GetString74()
	{
		// 51 bytes from 1182 to 1232; the next entry begins at 1233.
		return StringTable.CachedStrings[74] ?? StringTable.Decode(74, 1182, 51);
	}

	public static string GetString75()
	{
		return StringTable.CachedStrings[75] ?? StringTable.Decode(75, 1233, 7);
	}

	public static string GetString76()
	{
		return StringTable.CachedStrings[76] ?? StringTable.Decode(76, 1240, 26);
	}

	public static string GetString77()
	{
		return StringTable.CachedStrings[77] ?? StringTable.Decode(77, 1266, 31);
	}

	public static string GetString78()
	{
		return StringTable.CachedStrings[78] ?? StringTable.Decode(78, 1297, 20);
	}

	public static string GetString79()
	{
		return StringTable.CachedStrings[79] ?? StringTable.Decode(79, 1317, 16);
	}

	public static string GetString80()
	{
		// 74 bytes: 1333+74=1407.
		return StringTable.CachedStrings[80] ?? StringTable.Decode(80, 1333, 74);
	}

	public static string GetString81()
	{
		return StringTable.CachedStrings[81] ?? StringTable.Decode(81, 1407, 14);
	}

	public static string GetString82()
	{
		return StringTable.CachedStrings[82] ?? StringTable.Decode(82, 1421, 26);
	}

	public static string GetString83()
	{
		return StringTable.CachedStrings[83] ?? StringTable.Decode(83, 1447, 31);
	}

	public static string GetString84()
	{
		return StringTable.CachedStrings[84] ?? StringTable.Decode(84, 1478, 20);
	}

	public static string GetString85()
	{
		return StringTable.CachedStrings[85] ?? StringTable.Decode(85, 1498, 15);
	}

	public static string GetString86()
	{
		// 55 bytes from 1513 to 1567.
		return StringTable.CachedStrings[86] ?? StringTable.Decode(86, 1513, 55);
	}

	public static string GetString87()
	{
		// Entry 87 is followed directly by a 20-byte entry at 1568+26=1594, without the 31-byte
		// member the earlier runs had. Offsets follow the lengths alone, so no pattern can be
		// assumed when an entry is added or moved.
		return StringTable.CachedStrings[87] ?? StringTable.Decode(87, 1568, 26);
	}

	public static string GetString88()
	{
		return StringTable.CachedStrings[88] ?? StringTable.Decode(88, 1594, 20);
	}

	public static string GetString89()
	{
		return StringTable.CachedStrings[89] ?? StringTable.Decode(89, 1614, 16);
	}

	public static string GetString90()
	{
		// 44 bytes from 1630 to 1673; 1630 is 1614+16.
		return StringTable.CachedStrings[90] ?? StringTable.Decode(90, 1630, 44);
	}

	public static string GetString91()
	{
		return StringTable.CachedStrings[91] ?? StringTable.Decode(91, 1674, 19);
	}

	public static string GetString92()
	{
		return StringTable.CachedStrings[92] ?? StringTable.Decode(92, 1693, 26);
	}

	public static string GetString93()
	{
		return StringTable.CachedStrings[93] ?? StringTable.Decode(93, 1719, 31);
	}

	public static string GetString94()
	{
		return StringTable.CachedStrings[94] ?? StringTable.Decode(94, 1750, 20);
	}

	public static string GetString95()
	{
		// 47 bytes from 1770 to 1816.
		return StringTable.CachedStrings[95] ?? StringTable.Decode(95, 1770, 47);
	}

	public static string GetString96()
	{
		// This getter can be the first member used; the static constructor then runs before
		// CachedStrings[96] is read, so the index never hits a null array.
		return StringTable.CachedStrings[96] ?? StringTable.Decode(96, 1817, 10);
	}

	public static string GetString97()
	{
		// Many entries share lengths such as 26, 27, 31, 32, 20 or 21, but each covers its own
		// byte range and is decoded and cached on its own. Equal length does not make two entries
		// share a slot or a result.
		return StringTable.CachedStrings[97] ?? StringTable.Decode(97, 1827, 26);
	}

	public static string GetString98()
	{
		return StringTable.CachedStrings[98] ?? StringTable.Decode(98, 1853, 31);
	}

	public static string GetString99()
	{
		return StringTable.CachedStrings[99] ?? StringTable.Decode(99, 1884, 20);
	}

	public static string GetString100()
	{
		// 89 bytes, from 1904 to 1992. The next entry starts at 1993.
		return StringTable.CachedStrings[100] ?? StringTable.Decode(100, 1904, 89);
	}

	public static string GetString101()
	{
		// 1993 = 1904+89. The short runs now use 27 and 21 bytes: 1999+27=2026, then 2026+21=2047.
		return StringTable.CachedStrings[101] ?? StringTable.Decode(101, 1993, 6);
	}

	public static string GetString102()
	{
		return StringTable.CachedStrings[102] ?? StringTable.Decode(102, 1999, 27);
	}

	public static string GetString103()
	{
		return StringTable.CachedStrings[103] ?? StringTable.Decode(103, 2026, 21);
	}

	public static string GetString104()
	{
		return StringTable.CachedStrings[104] ?? StringTable.Decode(104, 2047, 10);
	}

	public static string GetString105()
	{
		return StringTable.CachedStrings[105] ?? StringTable.Decode(105, 2057, 21);
	}

	public static string GetString106()
	{
		// 4 bytes: 2078+4=2082, where the 27, 21 pair of entries 107 and 108 begins.
		return StringTable.CachedStrings[106] ?? StringTable.Decode(106, 2078, 4);
	}

	public static string GetString107()
	{
		return StringTable.CachedStrings[107] ?? StringTable.Decode(107, 2082, 27);
	}

	public static string GetString108()
	{
		return StringTable.CachedStrings[108] ?? StringTable.Decode(108, 2109, 21);
	}

	public static string GetString109()
	{
		// 62 bytes from 2130 to 2191.
		return StringTable.CachedStrings[109] ?? StringTable.Decode(109, 2130, 62);
	}

	public static string GetString110()
	{
		return StringTable.CachedStrings[110] ?? StringTable.Decode(110, 2192, 4);
	}

	public static string GetString111()
	{
		return StringTable.CachedStrings[111] ?? StringTable.Decode(111, 2196, 27);
	}

	public static string GetString112()
	{
		return StringTable.CachedStrings[112] ?? StringTable.Decode(112, 2223, 21);
	}

	public static string GetString113()
	{
		// The longest range in the table, 117 bytes, from 2244 to 2360. The next entry starts at
		// 2361.
		return StringTable.CachedStrings[113] ?? StringTable.Decode(113, 2244, 117);
	}

	public static string GetString114()
	{
		return StringTable.CachedStrings[114] ?? StringTable.Decode(114, 2361, 16);
	}

	public static string GetString115()
	{
		return StringTable.CachedStrings[115] ?? StringTable.Decode(115, 2377, 27);
	}

	public static string GetString116()
	{
		// From entry 115 the runs gain a 32-byte middle member: 2377+27=2404, 2404+32=2436,
		// 2436+21=2457.
		return StringTable.CachedStrings[116] ?? StringTable.Decode(116, 2404, 32);
	}

	public static string GetString117()
	{
		return StringTable.CachedStrings[117] ?? StringTable.Decode(117, 2436, 21);
	}

	public static string GetString118()
	{
		// 87 bytes, from 2457 to 2543. The next entry starts at 2544.
		return StringTable.CachedStrings[118] ?? StringTable.Decode(118, 2457, 87);
	}

	public static string GetString119()
	{
		return StringTable.CachedStrings[119] ?? StringTable.Decode(119, 2544, 17);
	}

	public static string GetString120()
	{
		return StringTable.CachedStrings[120] ?? StringTable.Decode(120, 2561, 27);
	}

	public static string GetString121()
	{
		return StringTable.CachedStrings[121] ?? StringTable.Decode(121, 2588, 32);
	}

	public static string GetString122()
	{
		return StringTable.CachedStrings[122] ?? StringTable.Decode(122, 2620, 21);
	}

	public static string GetString123()
	{
		// 58 bytes from 2641 to 2698.
		return StringTable.CachedStrings[123] ?? StringTable.Decode(123, 2641, 58);
	}

	public static string GetString124()
	{
		return StringTable.CachedStrings[124] ?? StringTable.Decode(124, 2699, 4);
	}

	public static string GetString125()
	{
		return StringTable.CachedStrings[125] ?? StringTable.Decode(125, 2703, 27);
	}

	public static string GetString126()
	{
		return StringTable.CachedStrings[126] ?? StringTable.Decode(126, 2730, 32);
	}

	public static string GetString127()
	{
		return StringTable.CachedStrings[127] ?? StringTable.Decode(127, 2762, 21);
	}

	public static string GetString128()
	{
		// 54 bytes: 2783+54=2837.
		return StringTable.CachedStrings[128] ?? StringTable.Decode(128, 2783, 54);
	}

	public static string GetString129()
	{
		return StringTable.CachedStrings[129] ?? StringTable.Decode(129, 2837, 11);
	}

	public static string GetString130()
	{
		return StringTable.CachedStrings[130] ?? StringTable.Decode(130, 2848, 27);
	}

	public static string GetString131()
	{
		// Slot 131 is read on every call, and only while it is null does the call reach Decode.
		// After the first call this getter costs one array read.
		return StringTable.CachedStrings[131] ?? StringTable.Decode(131, 2875, 32);
	}

	public static string GetString132()
	{
		return StringTable.CachedStrings[132] ?? StringTable.Decode(132, 2907, 21);
	}

	public static string GetString133()
	{
		return StringTable.CachedStrings[133] ?? StringTable.Decode(133, 2928, 24);
	}

	public static string GetString134()
	{
		// 42 bytes from 2952 to 2993; before it, entry 133 adds 24 to 2928.
		return StringTable.CachedStrings[134] ?? StringTable.Decode(134, 2952, 42);
	}

	public static string GetString135()
	{
		return StringTable.CachedStrings[135] ?? StringTable.Decode(135, 2994, 15);
	}

	public static string GetString136()
	{
		return StringTable.CachedStrings[136] ?? StringTable.Decode(136, 3009, 27);
	}

	public static string GetString137()
	{
		return StringTable.CachedStrings[137] ?? StringTable.Decode(137, 3036, 32);
	}

	public static string GetString138()
	{
		return StringTable.CachedStrings[138] ?? StringTable.Decode(138, 3068, 21);
	}

	public static string GetString139()
	{
		return StringTable.CachedStrings[139] ?? StringTable.Decode(139, 3089, 23);
	}

	public static string GetString140()
	{
		// 46 bytes from 3112 to 3157.
		return StringTable.CachedStrings[140] ?? StringTable.Decode(140, 3112, 46);
	}

	public static string GetString141()
	{
		return StringTable.CachedStrings[141] ?? StringTable.Decode(141, 3158, 14);
	}

	public static string GetString142()
	{
		return StringTable.CachedStrings[142] ?? StringTable.Decode(142, 3172, 27);
	}

	public static string GetString143()
	{
		return StringTable.CachedStrings[143] ?? StringTable.Decode(143, 3199, 32);
	}

	public static string GetString144()
	{
		return StringTable.CachedStrings[144] ?? StringTable.Decode(144, 3231, 21);
	}

	public static string GetString145()
	{
		// Entries 144 and 145 both take 21 bytes: 3231+21=3252, then 3252+21=3273.
		return StringTable.CachedStrings[145] ?? StringTable.Decode(145, 3252, 21);
	}

	public static string GetString146()
	{
		// 45 bytes: 3273+45=3318.
		return StringTable.CachedStrings[146] ?? StringTable.Decode(146, 3273, 45);
	}

	public static string GetString147()
	{
		return StringTable.CachedStrings[147] ?? StringTable.Decode(147, 3318, 12);
	}

	public static string GetString148()
	{
		return StringTable.CachedStrings[148] ?? StringTable.Decode(148, 3330, 27);
	}

	public static string GetString149()
	{
		return StringTable.CachedStrings[149] ?? StringTable.Decode(149, 3357, 32);
	}

	public static string GetString150()
	{
		return StringTable.CachedStrings[150] ?? StringTable.Decode(150, 3389, 21);
	}

	public static string GetString151()
	{
		return StringTable.CachedStrings[151] ?? StringTable.Decode(151, 3410, 23);
	}

	public static string GetString152()
	{
		// 43 bytes from 3433 to 3475.
		return StringTable.CachedStrings[152] ?? StringTable.Decode(152, 3433, 43);
	}

	public static string GetString153()
	{
		return StringTable.CachedStrings[153] ?? StringTable.Decode(153, 3476, 14);
	}

	public static string GetString154()
	{
		return StringTable.CachedStrings[154] ?? StringTable.Decode(154, 3490, 27);
	}

	public static string GetString155()
	{
		return StringTable.CachedStrings[155] ?? StringTable.Decode(155, 3517, 32);
	}

	public static string GetString156()
	{
		return StringTable.CachedStrings[156] ?? StringTable.Decode(156, 3549, 21);
	}

	public static string GetString157()
	{
		return StringTable.CachedStrings[157] ?? StringTable.Decode(157, 3570, 23);
	}

	public static string GetString158()
	{
		// 87 bytes, from 3593 to 3679. The next entry starts at 3680.
		return StringTable.CachedStrings[158] ?? StringTable.Decode(158, 3593, 87);
	}

	public static string GetString159()
	{
		return StringTable.CachedStrings[159] ?? StringTable.Decode(159, 3680, 11);
	}

	public static string GetString160()
	{
		// Entries 160 to 162 repeat the 27, 32, 21 run: 3691+27=3718, 3718+32=3750, 3750+21=3771.
		return StringTable.CachedStrings[160] ?? StringTable.Decode(160, 3691, 27);
	}

	public static string GetString161()
	{
		return StringTable.CachedStrings[161] ?? StringTable.Decode(161, 3718, 32);
	}

	public static string GetString162()
	{
		return StringTable.CachedStrings[162] ?? StringTable.Decode(162, 3750, 21);
	}

	public static string GetString163()
	{
		return StringTable.CachedStrings[163] ?? StringTable.Decode(163, 3771, 16);
	}

	public static string GetString164()
	{
		// 38 bytes from 3787 to 3824.
		return StringTable.CachedStrings[164] ?? StringTable.Decode(164, 3787, 38);
	}

	public static string GetString165()
	{
		return StringTable.CachedStrings[165] ?? StringTable.Decode(165, 3825, 13);
	}

	public static string GetString166()
	{
		return StringTable.CachedStrings[166] ?? StringTable.Decode(166, 3838, 27);
	}

	public static string GetString167()
	{
		return StringTable.CachedStrings[167] ?? StringTable.Decode(167, 3865, 32);
	}

	public static string GetString168()
	{
		return StringTable.CachedStrings[168] ?? StringTable.Decode(168, 3897, 21);
	}

	public static string GetString169()
	{
		// 46 bytes: 3918+46=3964.
		return StringTable.CachedStrings[169] ?? StringTable.Decode(169, 3918, 46);
	}

	public static string GetString170()
	{
		return StringTable.CachedStrings[170] ?? StringTable.Decode(170, 3964, 16);
	}

	public static string GetString171()
	{
		return StringTable.CachedStrings[171] ?? StringTable.Decode(171, 3980, 27);
	}

	public static string GetString172()
	{
		return StringTable.CachedStrings[172] ?? StringTable.Decode(172, 4007, 32);
	}

	public static string GetString173()
	{
		return StringTable.CachedStrings[173] ?? StringTable.Decode(173, 4039, 21);
	}

	public static string GetString174()
	{
		return StringTable.CachedStrings[174] ?? StringTable.Decode(174, 4060, 19);
	}

	public static string GetString175()
	{
		// 77 bytes from 4079 to 4155.
		return StringTable.CachedStrings[175] ?? StringTable.Decode(175, 4079, 77);
	}

	public static string GetString176()
	{
		return StringTable.CachedStrings[176] ?? StringTable.Decode(176, 4156, 9);
	}

	public static string GetString177()
	{
		return StringTable.CachedStrings[177] ?? StringTable.Decode(177, 4165, 27);
	}

	public static string GetString178()
	{
		return StringTable.CachedStrings[178] ?? StringTable.Decode(178, 4192, 32);
	}

	public static string GetString179()
	{
		return StringTable.CachedStrings[179] ?? StringTable.Decode(179, 4224, 21);
	}

	public static string GetString180()
	{
		return StringTable.CachedStrings[180] ?? StringTable.Decode(180, 4245, 12);
	}

	public static string GetString181()
	{
		// 85 bytes, from 4257 to 4341. The next entry starts at 4342.
		return StringTable.CachedStrings[181] ?? StringTable.Decode(181, 4257, 85);
	}

	public static string GetString182()
	{
		return StringTable.CachedStrings[182] ?? StringTable.Decode(182, 4342, 24);
	}

	public static string GetString183()
	{
		// 4366 = 4342+24 from entry 182. The 27, 32, 21 run follows at 4366, 4393 and 4425, ending
		// at 4446.
		return StringTable.CachedStrings[183] ?? StringTable.Decode(183, 4366, 27);
	}

	public static string GetString184()
	{
		return StringTable.CachedStrings[184] ?? StringTable.Decode(184, 4393, 32);
	}

	public static string GetString185()
	{
		return StringTable.CachedStrings[185] ?? StringTable.Decode(185, 4425, 21);
	}

	public static string GetString186()
	{
		// 46 bytes, the same length as entry 169, but at its own offset 4446 and in its own slot.
		return StringTable.CachedStrings[186] ?? StringTable.Decode(186, 4446, 46);
	}

	public static string GetString187()
	{
		return StringTable.CachedStrings[187] ?? StringTable.Decode(187, 4492, 11);
	}

	public static string GetString188()
	{
		return StringTable.CachedStrings[188] ?? StringTable.Decode(188, 4503, 27);
	}

	public static string GetString189()
	{
		return StringTable.CachedStrings[189] ?? StringTable.Decode(189, 4530, 32);
	}

	public static string GetString190()
	{
		return StringTable.CachedStrings[190] ?? StringTable.Decode(190, 4562, 21);
	}

	public static string GetString191()
	{
		return StringTable.CachedStrings[191] ?? StringTable.Decode(191, 4583, 17);
	}

	public static string GetString192()
	{
		// 55 bytes: 4600+55=4655.
		return StringTable.CachedStrings[192] ?? StringTable.Decode(192, 4600, 55);
	}

	public static string GetString193()
	{
		return StringTable.CachedStrings[193] ?? StringTable.Decode(193, 4655, 7);
	}

	public static string GetString194()
	{
		return StringTable.CachedStrings[194] ?? StringTable.Decode(194, 4662, 27);
	}

	public static string GetString195()
	{
		return StringTable.CachedStrings[195] ?? StringTable.Decode(195, 4689, 32);
	}

	public static string GetString196()
	{
		return StringTable.CachedStrings[196] ?? StringTable.Decode(196, 4721, 21);
	}

	public static string GetString197()
	{
		return StringTable.CachedStrings[197] ?? StringTable.Decode(197, 4742, 13);
	}

	public static string GetString198()
	{
		// 50 bytes from 4755 to 4804.
		return StringTable.CachedStrings[198] ?? StringTable.Decode(198, 4755, 50);
	}

	public static string GetString199()
	{
		return StringTable.CachedStrings[199] ?? StringTable.Decode(199, 4805, 13);
	}

	public static string GetString200()
	{
		return StringTable.CachedStrings[200] ?? StringTable.Decode(200, 4818, 27);
	}

	public static string GetString201()
	{
		return StringTable.CachedStrings[201] ?? StringTable.Decode(201, 4845, 32);
	}

	public static string GetString202()
	{
		return StringTable.CachedStrings[202] ?? StringTable.Decode(202, 4877, 21);
	}

	public static string GetString203()
	{
		// 95 bytes, from 4898 to 4992. The next entry starts at 4993.
		return StringTable.CachedStrings[203] ?? StringTable.Decode(203, 4898, 95);
	}

	public static string GetString204()
	{
		return StringTable.CachedStrings[204] ?? StringTable.Decode(204, 4993, 9);
	}

	public static string GetString205()
	{
		// 23 bytes from 5002; 5002 is 4993+9.
		return StringTable.CachedStrings[205] ?? StringTable.Decode(205, 5002, 23);
	}

	public static string GetString206()
	{
		return StringTable.CachedStrings[206] ?? StringTable.Decode(206, 5025, 27);
	}

	public static string GetString207()
	{
		return StringTable.CachedStrings[207] ?? StringTable.Decode(207, 5052, 32);
	}

	public static string GetString208()
	{
		return StringTable.CachedStrings[208] ?? StringTable.Decode(208, 5084, 21);
	}

	public static string GetString209()
	{
		return StringTable.CachedStrings[209] ?? StringTable.Decode(209, 5105, 13);
	}

	public static string GetString210()
	{
		// 68 bytes from 5118 to 5185.
		return StringTable.CachedStrings[210] ?? StringTable.Decode(210, 5118, 68);
	}

	public static string GetString211()
	{
		return StringTable.CachedStrings[211] ?? StringTable.Decode(211, 5186, 10);
	}

	public static string GetString212()
	{
		return StringTable.CachedStrings[212] ?? StringTable.Decode(212, 5196, 13);
	}

	public static string GetString213()
	{
		return StringTable.CachedStrings[213] ?? StringTable.Decode(213, 5209, 27);
	}

	public static string GetString214()
	{
		return StringTable.CachedStrings[214] ?? StringTable.Decode(214, 5236, 32);
	}

	public static string GetString215()
	{
		return StringTable.CachedStrings[215] ?? StringTable.Decode(215, 5268, 21);
	}

	public static string GetString216()
	{
		return StringTable.CachedStrings[216] ?? StringTable.Decode(216, 5289, 14);
	}

	public static string GetString217()
	{
		// 69 bytes: 5303+69=5372.
		return StringTable.CachedStrings[217] ?? StringTable.Decode(217, 5303, 69);
	}

	public static string GetString218()
	{
		return StringTable.CachedStrings[218] ?? StringTable.Decode(218, 5372, 9);
	}

	public static string GetString219()
	{
		return StringTable.CachedStrings[219] ?? StringTable.Decode(219, 5381, 21);
	}

	public static string GetString220()
	{
		return StringTable.CachedStrings[220] ?? StringTable.Decode(220, 5402, 27);
	}

	public static string GetString221()
	{
		return StringTable.CachedStrings[221] ?? StringTable.Decode(221, 5429, 32);
	}

	public static string GetString222()
	{
		return StringTable.CachedStrings[222] ?? StringTable.Decode(222, 5461, 21);
	}

	public static string GetString223()
	{
		return StringTable.CachedStrings[223] ?? StringTable.Decode(223, 5482, 13);
	}

	public static string GetString224()
	{
		// Another 69-byte entry, from 5495 to 5563.
		return StringTable.CachedStrings[224] ?? StringTable.Decode(224, 5495, 69);
	}

	public static string GetString225()
	{
		return StringTable.CachedStrings[225] ?? StringTable.Decode(225, 5564, 9);
	}

	public static string GetString226()
	{
		return StringTable.CachedStrings[226] ?? StringTable.Decode(226, 5573, 24);
	}

	public static string GetString227()
	{
		return StringTable.CachedStrings[227] ?? StringTable.Decode(227, 5597, 27);
	}

	public static string GetString228()
	{
		return StringTable.CachedStrings[228] ?? StringTable.Decode(228, 5624, 32);
	}

	public static string GetString229()
	{
		return StringTable.CachedStrings[229] ?? StringTable.Decode(229, 5656, 21);
	}

	public static string GetString230()
	{
		return StringTable.CachedStrings[230] ?? StringTable.Decode(230, 5677, 13);
	}

	public static string GetString231()
	{
		// 68 bytes: 5690+68=5758.
		return StringTable.CachedStrings[231] ?? StringTable.Decode(231, 5690, 68);
	}

	public static string GetString232()
	{
		return StringTable.CachedStrings[232] ?? StringTable.Decode(232, 5758, 11);
	}

	public static string GetString233()
	{
		// 28 bytes from 5769 to 5796.
		return StringTable.CachedStrings[233] ?? StringTable.Decode(233, 5769, 28);
	}

	public static string GetString234()
	{
		return StringTable.CachedStrings[234] ?? StringTable.Decode(234, 5797, 27);
	}

	public static string GetString235()
	{
		return StringTable.CachedStrings[235] ?? StringTable.Decode(235, 5824, 32);
	}

	public static string GetString236()
	{
		return StringTable.CachedStrings[236] ?? StringTable.Decode(236, 5856, 21);
	}

	public static string GetString237()
	{
		return StringTable.CachedStrings[237] ?? StringTable.Decode(237, 5877, 13);
	}

	public static string GetString238()
	{
		// 68 bytes from 5890; a 19-byte entry then starts at 5958.
		return StringTable.CachedStrings[238] ?? StringTable.Decode(238, 5890, 68);
	}

	public static string GetString239()
	{
		return StringTable.CachedStrings[239] ?? StringTable.Decode(239, 5958, 19);
	}

	public static string GetString240()
	{
		// 33 bytes, from 5977 to 6009. The next entry starts at 6010.
		return StringTable.CachedStrings[240] ?? StringTable.Decode(240, 5977, 33);
	}

	public static string GetString241()
	{
		return StringTable.CachedStrings[241] ?? StringTable.Decode(241, 6010, 27);
	}

	public static string GetString242()
	{
		return StringTable.CachedStrings[242] ?? StringTable.Decode(242, 6037, 32);
	}

	public static string GetString243()
	{
		return StringTable.CachedStrings[243] ?? StringTable.Decode(243, 6069, 21);
	}

	public static string GetString244()
	{
		// 29 bytes, from 6090 to 6118. The next entry starts at 6119.
		return StringTable.CachedStrings[244] ?? StringTable.Decode(244, 6090, 29);
	}

	public static string GetString245()
	{
		// 69 bytes: 6119+69=6188.
		return StringTable.CachedStrings[245] ?? StringTable.Decode(245, 6119, 69);
	}

	public static string GetString246()
	{
		return StringTable.CachedStrings[246] ?? StringTable.Decode(246, 6188, 9);
	}

	public static string GetString247()
	{
		return StringTable.CachedStrings[247] ?? StringTable.Decode(247, 6197, 16);
	}

	public static string GetString248()
	{
		return StringTable.CachedStrings[248] ?? StringTable.Decode(248, 6213, 27);
	}

	public static string GetString249()
	{
		return StringTable.CachedStrings[249] ?? StringTable.Decode(249, 6240, 32);
	}

	public static string GetString250()
	{
		// Index 250 appears twice on this line, in the check and in the Decode call. Both must
		// change together if this entry moves to another slot.
		return StringTable.CachedStrings[250] ?? StringTable.Decode(250, 6272, 21);
	}

	public static string GetString251()
	{
		return StringTable.CachedStrings[251] ?? StringTable.Decode(251, 6293, 13);
	}

	public static string GetString252()
	{
		// 68 bytes, from 6306 to 6373.
		return StringTable.CachedStrings[252] ?? StringTable.Decode(252, 6306, 68);
	}

	public static string GetString253()
	{
		return StringTable.CachedStrings[253] ?? StringTable.Decode(253, 6374, 10);
	}

	public static string GetString254()
	{
		// 35 bytes, from 6384 to 6418. The next entry starts at 6419.
		return StringTable.CachedStrings[254] ?? StringTable.Decode(254, 6384, 35);
	}

	public static string GetString255()
	{
		// 6419 = 6384+35. Entries 255 to 257 again take 27, 32 and 21 bytes, ending at 6499.
		return StringTable.CachedStrings[255] ?? StringTable.Decode(255, 6419, 27);
	}

	public static string GetString256()
	{
		return StringTable.CachedStrings[256] ?? StringTable.Decode(256, 6446, 32);
	}

	public static string GetString257()
	{
		return StringTable.CachedStrings[257] ?? StringTable.Decode(257, 6478, 21);
	}

	public static string GetString258()
	{
		return StringTable.CachedStrings[258] ?? StringTable.Decode(258, 6499, 14);
	}

	public static string GetString259()
	{
		return StringTable.CachedStrings[259] ?? StringTable.Decode(259, 6513, 69);
	}

	public static string GetString260()
	{
		// Entry 260 follows the 69-byte entry 259 directly at 6513+69=6582, with no short entry in
		// between. Several later runs do the same.
		return StringTable.CachedStrings[260] ?? StringTable.Decode(260, 6582, 27);
	}

	public static string GetString261()
	{
		return StringTable.CachedStrings[261] ?? StringTable.Decode(261, 6609, 32);
	}

	public static string GetString262()
	{
		return StringTable.CachedStrings[262] ?? StringTable.Decode(262, 6641, 21);
	}

	public static string GetString263()
	{
		return StringTable.CachedStrings[263] ?? StringTable.Decode(263, 6662, 14);
	}

	public static string GetString264()
	{
		// 63 bytes, from 6676 to 6738. The next entry starts at 6739.
		return StringTable.CachedStrings[264] ?? StringTable.Decode(264, 6676, 63);
	}

	public static string GetString265()
	{
		return StringTable.CachedStrings[265] ?? StringTable.Decode(265, 6739, 10);
	}

	public static string GetString266()
	{
		return StringTable.CachedStrings[266] ?? StringTable.Decode(266, 6749, 9);
	}

	public static string GetString267()
	{
		return StringTable.CachedStrings[267] ?? StringTable.Decode(267, 6758, 27);
	}

	public static string GetString268()
	{
		return StringTable.CachedStrings[268] ?? StringTable.Decode(268, 6785, 32);
	}

	public static string GetString269()
	{
		return StringTable.CachedStrings[269] ?? StringTable.Decode(269, 6817, 21);
	}

	public static string GetString270()
	{
		return StringTable.CachedStrings[270] ?? StringTable.Decode(270, 6838, 15);
	}

	public static string GetString271()
	{
		// 65 bytes: 6853+65=6918.
		return StringTable.CachedStrings[271] ?? StringTable.Decode(271, 6853, 65);
	}

	public static string GetString272()
	{
		return StringTable.CachedStrings[272] ?? StringTable.Decode(272, 6918, 27);
	}

	public static string GetString273()
	{
		return StringTable.CachedStrings[273] ?? StringTable.Decode(273, 6945, 32);
	}

	public static string GetString274()
	{
		return StringTable.CachedStrings[274] ?? StringTable.Decode(274, 6977, 21);
	}

	public static string GetString275()
	{
		return StringTable.CachedStrings[275] ?? StringTable.Decode(275, 6998, 15);
	}

	public static string GetString276()
	{
		// 64 bytes from 7013; entry 277 starts at 7077.
		return StringTable.CachedStrings[276] ?? StringTable.Decode(276, 7013, 64);
	}

	public static string GetString277()
	{
		return StringTable.CachedStrings[277] ?? StringTable.Decode(277, 7077, 20);
	}

	public static string GetString278()
	{
		return StringTable.CachedStrings[278] ?? StringTable.Decode(278, 7097, 27);
	}

	public static string GetString279()
	{
		return StringTable.CachedStrings[279] ?? StringTable.Decode(279, 7124, 32);
	}

	public static string GetString280()
	{
		return StringTable.CachedStrings[280] ?? StringTable.Decode(280, 7156, 21);
	}

	public static string GetString281()
	{
		return StringTable.CachedStrings[281] ?? StringTable.Decode(281, 7177, 14);
	}

	public static string GetString282()
	{
		// Entries 282, 287 and 292 each take 63 bytes and start 157 bytes apart, at 7191, 7348 and
		// 7505, because each step is 63+27+32+21+14=157.
		return StringTable.CachedStrings[282] ?? StringTable.Decode(282, 7191, 63);
	}

	public static string GetString283()
	{
		return StringTable.CachedStrings[283] ?? StringTable.Decode(283, 7254, 27);
	}

	public static string GetString284()
	{
		return StringTable.CachedStrings[284] ?? StringTable.Decode(284, 7281, 32);
	}

	public static string GetString285()
	{
		return StringTable.CachedStrings[285] ?? StringTable.Decode(285, 7313, 21);
	}

	public static string GetString286()
	{
		return StringTable.CachedStrings[286] ?? StringTable.Decode(286, 7334, 14);
	}

	public static string GetString287()
	{
		return StringTable.CachedStrings[287] ?? StringTable.Decode(287, 7348, 63);
	}

	public static string GetString288()
	{
		return StringTable.CachedStrings[288] ?? StringTable.Decode(288, 7411, 27);
	}

	public static string GetString289()
	{
		return StringTable.CachedStrings[289] ?? StringTable.Decode(289, 7438, 32);
	}

	public static string GetString290()
	{
		return StringTable.CachedStrings[290] ?? StringTable.Decode(290, 7470, 21);
	}

	public static string GetString291()
	{
		return StringTable.CachedStrings[291] ?? StringTable.Decode(291, 7491, 14);
	}

	public static string GetString292()
	{
		return StringTable.CachedStrings[292] ?? StringTable.Decode(292, 7505, 63);
	}

	public static string GetString293()
	{
		return StringTable.CachedStrings[293] ?? StringTable.Decode(293, 7568, 27);
	}

	public static string GetString294()
	{
		return StringTable.CachedStrings[294] ?? StringTable.Decode(294, 7595, 32);
	}

	public static string GetString295()
	{
		return StringTable.CachedStrings[295] ?? StringTable.Decode(295, 7627, 21);
	}

	public static string GetString296()
	{
		// 30 bytes, from 7648 to 7677. The next entry starts at 7678.
		return StringTable.CachedStrings[296] ?? StringTable.Decode(296, 7648, 30);
	}

	public static string GetString297()
	{
		// 64 bytes: 7678+64=7742, where 7678 is 7648+30.
		return StringTable.CachedStrings[297] ?? StringTable.Decode(297, 7678, 64);
	}

	public static string GetString298()
	{
		return StringTable.CachedStrings[298] ?? StringTable.Decode(298, 7742, 27);
	}

	public static string GetString299()
	{
		return StringTable.CachedStrings[299] ?? StringTable.Decode(299, 7769, 32);
	}

	public static string GetString300()
	{
		return StringTable.CachedStrings[300] ?? StringTable.Decode(300, 7801, 21);
	}

	public static string GetString301()
	{
		return StringTable.CachedStrings[301] ?? StringTable.Decode(301, 7822, 14);
	}

	public static string GetString302()
	{
		// 63 bytes from 7836, which is 7822+14.
		return StringTable.CachedStrings[302] ?? StringTable.Decode(302, 7836, 63);
	}

	public static string GetString303()
	{
		return StringTable.CachedStrings[303] ?? StringTable.Decode(303, 7899, 27);
	}

	public static string GetString304()
	{
		return StringTable.CachedStrings[304] ?? StringTable.Decode(304, 7926, 32);
	}

	public static string GetString305()
	{
		return StringTable.CachedStrings[305] ?? StringTable.Decode(305, 7958, 21);
	}

	public static string GetString306()
	{
		return StringTable.CachedStrings[306] ?? StringTable.Decode(306, 7979, 15);
	}

	public static string GetString307()
	{
		// 64 bytes: 7994+64=8058.
		return StringTable.CachedStrings[307] ?? StringTable.Decode(307, 7994, 64);
	}

	public static string GetString308()
	{
		return StringTable.CachedStrings[308] ?? StringTable.Decode(308, 8058, 7);
	}

	public static string GetString309()
	{
		return StringTable.CachedStrings[309] ?? StringTable.Decode(309, 8065, 27);
	}

	public static string GetString310()
	{
		return StringTable.CachedStrings[310] ?? StringTable.Decode(310, 8092, 32);
	}

	public static string GetString311()
	{
		return StringTable.CachedStrings[311] ?? StringTable.Decode(311, 8124, 21);
	}

	public static string GetString312()
	{
		// 18 bytes from 8145; the 20-byte entry 313 then starts at 8163.
		return StringTable.CachedStrings[312] ?? StringTable.Decode(312, 8145, 18);
	}

	public static string GetString313()
	{
		return StringTable.CachedStrings[313] ?? StringTable.Decode(313, 8163, 20);
	}

	public static string GetString314()
	{
		return StringTable.CachedStrings[314] ?? StringTable.Decode(314, 8183, 9);
	}

	/// <summary>
	/// Offset 8192 here is just 8183+9 from the previous entry. It has no other role in the layout.
	/// </summary>
	public static string GetString315()
	{
		// Each slice's length counts bytes. A text with non-ASCII characters decodes to fewer
		// chars than its byte length. A 27-byte range that holds one two-byte character, for
		// example, yields 26 chars.
		return StringTable.CachedStrings[315] ?? StringTable.Decode(315, 8192, 27);
	}

	public static string GetString316()
	{
		return StringTable.CachedStrings[316] ?? StringTable.Decode(316, 8219, 32);
	}

	public static string GetString317()
	{
		return StringTable.CachedStrings[317] ?? StringTable.Decode(317, 8251, 21);
	}

	public static string GetString318()
	{
		return StringTable.CachedStrings[318] ?? StringTable.Decode(318, 8272, 20);
	}

	public static string GetString319()
	{
		// 22 bytes: 8292+22=8314.
		return StringTable.CachedStrings[319] ?? StringTable.Decode(319, 8292, 22);
	}

	public static string GetString320()
	{
		// 5 bytes, from 8314 to 8318.
		return StringTable.CachedStrings[320] ?? StringTable.Decode(320, 8314, 5);
	}

	public static string GetString321()
	{
		return StringTable.CachedStrings[321] ?? StringTable.Decode(321, 8319, 23);
	}

	public static string GetString322()
	{
		return StringTable.CachedStrings[322] ?? StringTable.Decode(322, 8342, 11);
	}

	public static string GetString323()
	{
		return StringTable.CachedStrings[323] ?? StringTable.Decode(323, 8353, 14);
	}

	public static string GetString324()
	{
		return StringTable.CachedStrings[324] ?? StringTable.Decode(324, 8367, 20);
	}

	public static string GetString325()
	{
		// 26 bytes, from 8387 to 8412.
		return StringTable.CachedStrings[325] ?? StringTable.Decode(325, 8387, 26);
	}

	public static string GetString326()
	{
		return StringTable.CachedStrings[326] ?? StringTable.Decode(326, 8413, 7);
	}

	public static string GetString327()
	{
		return StringTable.CachedStrings[327] ?? StringTable.Decode(327, 8420, 21);
	}

	public static string GetString328()
	{
		return StringTable.CachedStrings[328] ?? StringTable.Decode(328, 8441, 14);
	}

	public static string GetString329()
	{
		// 4 bytes: 8455+4=8459.
		return StringTable.CachedStrings[329] ?? StringTable.Decode(329, 8455, 4);
	}

	public static string GetString330()
	{
		return StringTable.CachedStrings[330] ?? StringTable.Decode(330, 8459, 23);
	}

	public static string GetString331()
	{
		return StringTable.CachedStrings[331] ?? StringTable.Decode(331, 8482, 14);
	}

	public static string GetString332()
	{
		return StringTable.CachedStrings[332] ?? StringTable.Decode(332, 8496, 21);
	}

	public static string GetString333()
	{
		return StringTable.CachedStrings[333] ?? StringTable.Decode(333, 8517, 27);
	}

	public static string GetString334()
	{
		return StringTable.CachedStrings[334] ?? StringTable.Decode(334, 8544, 23);
	}

	public static string GetString335()
	{
		return StringTable.CachedStrings[335] ?? StringTable.Decode(335, 8567, 13);
	}

	public static string GetString336()
	{
		// 34 bytes from 8580, right after the 13-byte entry at 8567.
		return StringTable.CachedStrings[336] ?? StringTable.Decode(336, 8580, 34);
	}

	public static string GetString337()
	{
		// 28 bytes, from 8614 to 8641. The next entry starts at 8642.
		return StringTable.CachedStrings[337] ?? StringTable.Decode(337, 8614, 28);
	}

	public static string GetString338()
	{
		return StringTable.CachedStrings[338] ?? StringTable.Decode(338, 8642, 8);
	}

	public static string GetString339()
	{
		// The lengths now alternate 34 and 28: 8650+34=8684, 8684+28=8712, 8712+34=8746,
		// 8746+28=8774.
		return StringTable.CachedStrings[339] ?? StringTable.Decode(339, 8650, 34);
	}

	public static string GetString340()
	{
		return StringTable.CachedStrings[340] ?? StringTable.Decode(340, 8684, 28);
	}

	public static string GetString341()
	{
		return StringTable.CachedStrings[341] ?? StringTable.Decode(341, 8712, 34);
	}

	public static string GetString342()
	{
		return StringTable.CachedStrings[342] ?? StringTable.Decode(342, 8746, 28);
	}

	public static string GetString343()
	{
		return StringTable.CachedStrings[343] ?? StringTable.Decode(343, 8774, 14);
	}

	public static string GetString344()
	{
		return StringTable.CachedStrings[344] ?? StringTable.Decode(344, 8788, 19);
	}

	public static string GetString345()
	{
		// 38 bytes from 8807 to 8844. Before it, 8774+14=8788 and 8788+19=8807.
		return StringTable.CachedStrings[345] ?? StringTable.Decode(345, 8807, 38);
	}

	public static string GetString346()
	{
		return StringTable.CachedStrings[346] ?? StringTable.Decode(346, 8845, 34);
	}

	public static string GetString347()
	{
		return StringTable.CachedStrings[347] ?? StringTable.Decode(347, 8879, 28);
	}

	public static string GetString348()
	{
		return StringTable.CachedStrings[348] ?? StringTable.Decode(348, 8907, 10);
	}

	public static string GetString349()
	{
		// The 34, 28 pair returns after a 10-byte entry: 8917+34=8951, then 8951+28=8979.
		return StringTable.CachedStrings[349] ?? StringTable.Decode(349, 8917, 34);
	}

	public static string GetString350()
	{
		return StringTable.CachedStrings[350] ?? StringTable.Decode(350, 8951, 28);
	}

	public static string GetString351()
	{
		return StringTable.CachedStrings[351] ?? StringTable.Decode(351, 8979, 34);
	}

	public static string GetString352()
	{
		return StringTable.CachedStrings[352] ?? StringTable.Decode(352, 9013, 28);
	}

	public static string GetString353()
	{
		// 11 bytes from 9041; 9041 is 9013+28.
		return StringTable.CachedStrings[353] ?? StringTable.Decode(353, 9041, 11);
	}

	public static string GetString354()
	{
		return StringTable.CachedStrings[354] ?? StringTable.Decode(354, 9052, 34);
	}

	public static string GetString355()
	{
		return StringTable.CachedStrings[355] ?? StringTable.Decode(355, 9086, 28);
	}

	public static string GetString356()
	{
		// 6 bytes: 9114+6=9120.
		return StringTable.CachedStrings[356] ?? StringTable.Decode(356, 9114, 6);
	}

	public static string GetString357()
	{
		return StringTable.CachedStrings[357] ?? StringTable.Decode(357, 9120, 16);
	}

	public static string GetString358()
	{
		return StringTable.CachedStrings[358] ?? StringTable.Decode(358, 9136, 9);
	}

	public static string GetString359()
	{
		// 3 bytes: 9145+3=9148.
		return StringTable.CachedStrings[359] ?? StringTable.Decode(359, 9145, 3);
	}

	public static string GetString360()
	{
		return StringTable.CachedStrings[360] ?? StringTable.Decode(360, 9148, 4);
	}

	public static string GetString361()
	{
		return StringTable.CachedStrings[361] ?? StringTable.Decode(361, 9152, 6);
	}

	public static string GetString362()
	{
		// 30 bytes, from 9158 to 9187.
		return StringTable.CachedStrings[362] ?? StringTable.Decode(362, 9158, 30);
	}

	public static string GetString363()
	{
		return StringTable.CachedStrings[363] ?? StringTable.Decode(363, 9188, 12);
	}

	public static string GetString364()
	{
		return StringTable.CachedStrings[364] ?? StringTable.Decode(364, 9200, 7);
	}

	public static string GetString365()
	{
		return StringTable.CachedStrings[365] ?? StringTable.Decode(365, 9207, 13);
	}

	public static string GetString366()
	{
		return StringTable.CachedStrings[366] ?? StringTable.Decode(366, 9220, 6);
	}

	public static string GetString367()
	{
		return StringTable.CachedStrings[367] ?? StringTable.Decode(367, 9226, 13);
	}

	public static string GetString368()
	{
		return StringTable.CachedStrings[368] ?? StringTable.Decode(368, 9239, 9);
	}

	public static string GetString369()
	{
		return StringTable.CachedStrings[369] ?? StringTable.Decode(369, 9248, 13);
	}

	public static string GetString370()
	{
		// 42 bytes, from 9261 to 9302. The next entry starts at 9303.
		return StringTable.CachedStrings[370] ?? StringTable.Decode(370, 9261, 42);
	}

	public static string GetString371()
	{
		// 9 bytes from 9303, the end of the 42-byte entry 370.
		return StringTable.CachedStrings[371] ?? StringTable.Decode(371, 9303, 9);
	}

	public static string GetString372()
	{
		return StringTable.CachedStrings[372] ?? StringTable.Decode(372, 9312, 15);
	}

	public static string GetString373()
	{
		return StringTable.CachedStrings[373] ?? StringTable.Decode(373, 9327, 22);
	}

	public static string GetString374()
	{
		return StringTable.CachedStrings[374] ?? StringTable.Decode(374, 9349, 11);
	}

	public static string GetString375()
	{
		return StringTable.CachedStrings[375] ?? StringTable.Decode(375, 9360, 6);
	}

	public static string GetString376()
	{
		// 25 bytes: 9366+25=9391.
		return StringTable.CachedStrings[376] ?? StringTable.Decode(376, 9366, 25);
	}

	public static string GetString377()
	{
		return StringTable.CachedStrings[377] ?? StringTable.Decode(377, 9391, 20);
	}

	public static string GetString378()
	{
		return StringTable.CachedStrings[378] ?? StringTable.Decode(378, 9411, 15);
	}

	public static string GetString379()
	{
		return StringTable.CachedStrings[379] ?? StringTable.Decode(379, 9426, 18);
	}

	public static string GetString380()
	{
		return StringTable.CachedStrings[380] ?? StringTable.Decode(380, 9444, 13);
	}

	public static string GetString381()
	{
		return StringTable.CachedStrings[381] ?? StringTable.Decode(381, 9457, 12);
	}

	public static string GetString382()
	{
		return StringTable.CachedStrings[382] ?? StringTable.Decode(382, 9469, 6);
	}

	public static string GetString383()
	{
		// 16 bytes from 9475, between the 6-byte entries 382 at 9469 and 384 at 9491.
		return StringTable.CachedStrings[383] ?? StringTable.Decode(383, 9475, 16);
	}

	public static string GetString384()
	{
		return StringTable.CachedStrings[384] ?? StringTable.Decode(384, 9491, 6);
	}

	public static string GetString385()
	{
		return StringTable.CachedStrings[385] ?? StringTable.Decode(385, 9497, 19);
	}

	public static string GetString386()
	{
		return StringTable.CachedStrings[386] ?? StringTable.Decode(386, 9516, 6);
	}

	public static string GetString387()
	{
		return StringTable.CachedStrings[387] ?? StringTable.Decode(387, 9522, 11);
	}

	public static string GetString388()
	{
		return StringTable.CachedStrings[388] ?? StringTable.Decode(388, 9533, 9);
	}

	public static string GetString389()
	{
		// 24 bytes, from 9542 to 9565.
		return StringTable.CachedStrings[389] ?? StringTable.Decode(389, 9542, 24);
	}

	public static string GetString390()
	{
		return StringTable.CachedStrings[390] ?? StringTable.Decode(390, 9566, 13);
	}

	public static string GetString391()
	{
		return StringTable.CachedStrings[391] ?? StringTable.Decode(391, 9579, 17);
	}

	public static string GetString392()
	{
		return StringTable.CachedStrings[392] ?? StringTable.Decode(392, 9596, 13);
	}

	public static string GetString393()
	{
		return StringTable.CachedStrings[393] ?? StringTable.Decode(393, 9609, 6);
	}

	public static string GetString394()
	{
		// 17 bytes: 9615+17=9632.
		return StringTable.CachedStrings[394] ?? StringTable.Decode(394, 9615, 17);
	}

	public static string GetString395()
	{
		return StringTable.CachedStrings[395] ?? StringTable.Decode(395, 9632, 6);
	}

	public static string GetString396()
	{
		return StringTable.CachedStrings[396] ?? StringTable.Decode(396, 9638, 11);
	}

	public static string GetString397()
	{
		return StringTable.CachedStrings[397] ?? StringTable.Decode(397, 9649, 11);
	}

	public static string GetString398()
	{
		return StringTable.CachedStrings[398] ?? StringTable.Decode(398, 9660, 10);
	}

	public static string GetString399()
	{
		// 14 bytes: 9670+14=9684, the start of entry 400.
		return StringTable.CachedStrings[399] ?? StringTable.Decode(399, 9670, 14);
	}

	/// <summary>
	/// This entry covers bytes 9684 to 9702; the entries after it start at offset 9703 with slot
	/// 401.
	/// </summary>
	public static string GetString400()
	{
		return StringTable.CachedStrings[400] ?? StringTable.Decode(400, 9684, 19);
	}

	public static string GetCultureName()
	{
		// A zero-length range: 9703+0=9703, so it reads no bytes and its result does not depend on
		// Utf8Data. Slot 402 starts at the same 9703.
		return StringTable.CachedStrings[401] ?? StringTable.Decode(401, 9703, 0);
	}

	public static string GetDefaultCurrency()
	{
		// From here every entry is one byte, so slot n reads byte 9301+n: slot 402 reads 9703, and
		// slot 421 reads 9722.
		return StringTable.CachedStrings[402] ?? StringTable.Decode(402, 9703, 1);
	}

	public static string GetDiscountPercentNodeName()
	{
		// A one-byte slice decodes to one character only if that byte is below 0x80. A lone byte
		// from 0x80 up is not valid UTF-8 and decodes as U+FFFD.
		return StringTable.CachedStrings[403] ?? StringTable.Decode(403, 9704, 1);
	}

	public static string GetDiscountAmountNodeName()
	{
		return StringTable.CachedStrings[404] ?? StringTable.Decode(404, 9705, 1);
	}

	public static string bak()
	{
		// Slot 405 reads byte 9706, which is 9301+405.
		return StringTable.CachedStrings[405] ?? StringTable.Decode(405, 9706, 1);
	}

	public static string bal()
	{
		// Slot 406 reads byte 9707, which is 9301+406.
		return StringTable.CachedStrings[406] ?? StringTable.Decode(406, 9707, 1);
	}

	public static string GetLookAndFeelFolderName()
	{
		return StringTable.CachedStrings[407] ?? StringTable.Decode(407, 9708, 1);
	}

	public static string GetLookAndFeelFileName()
	{
		return StringTable.CachedStrings[408] ?? StringTable.Decode(408, 9709, 1);
	}

	public static string GetDebugSwitch()
	{
		return StringTable.CachedStrings[409] ?? StringTable.Decode(409, 9710, 1);
	}

	public static string GetErrorCaption()
	{
		return StringTable.CachedStrings[410] ?? StringTable.Decode(410, 9711, 1);
	}

	public static string GetAmountFormat()
	{
		// The method name plays no part in the result. It is whatever the single byte at 9712
		// decodes to.
		return StringTable.CachedStrings[411] ?? StringTable.Decode(411, 9712, 1);
	}

	public static string GetBidderGroupLabel()
	{
		return StringTable.CachedStrings[412] ?? StringTable.Decode(412, 9713, 1);
	}

	public static string GetBidderGroupType()
	{
		return StringTable.CachedStrings[413] ?? StringTable.Decode(413, 9714, 1);
	}

	public static string GetBidderLabel()
	{
		return StringTable.CachedStrings[414] ?? StringTable.Decode(414, 9715, 1);
	}

	public static string GetBidderType()
	{
		return StringTable.CachedStrings[415] ?? StringTable.Decode(415, 9716, 1);
	}

	public static string GetBlankLineType()
	{
		return StringTable.CachedStrings[416] ?? StringTable.Decode(416, 9717, 1);
	}

	public static string GetBlankValue()
	{
		return StringTable.CachedStrings[417] ?? StringTable.Decode(417, 9718, 1);
	}

	public static string GetBoldEndReplacement()
	{
		return StringTable.CachedStrings[418] ?? StringTable.Decode(418, 9719, 1);
	}

	public static string GetBoldEndTag()
	{
		return StringTable.CachedStrings[419] ?? StringTable.Decode(419, 9720, 1);
	}

	public static string GetBoldStartTag()
	{
		return StringTable.CachedStrings[420] ?? StringTable.Decode(420, 9721, 1);
	}

	public static string GetDefaultMarker()
	{
		// Slot 421 reads byte 9722, the last of the first one-byte run; 9722+1=9723.
		return StringTable.CachedStrings[421] ?? StringTable.Decode(421, 9722, 1);
	}

	public static string GetEncodedPlaceholder()
	{
		// The third zero-length range, at 9723. It takes a slot but no byte, so from slot 423 on
		// the rule becomes byte 9300+n.
		return StringTable.CachedStrings[422] ?? StringTable.Decode(422, 9723, 0);
	}

	public static string GetEuMarker()
	{
		// Slot 423 reads byte 9723, which is 9300+423. This is the same offset the empty entry 422
		// points at.
		return StringTable.CachedStrings[423] ?? StringTable.Decode(423, 9723, 1);
	}

	public static string GetEuReplacement()
	{
		return StringTable.CachedStrings[424] ?? StringTable.Decode(424, 9724, 1);
	}

	public static string GetFontCloseMarker()
	{
		return StringTable.CachedStrings[425] ?? StringTable.Decode(425, 9725, 1);
	}

	public static string GetFontEndMarker()
	{
		return StringTable.CachedStrings[426] ?? StringTable.Decode(426, 9726, 1);
	}

	public static string GetFontStartMarker()
	{
		return StringTable.CachedStrings[427] ?? StringTable.Decode(427, 9727, 1);
	}

	public static string GetFooterString()
	{
		return StringTable.CachedStrings[428] ?? StringTable.Decode(428, 9728, 1);
	}

	public static string GetHeaderString()
	{
		return StringTable.CachedStrings[429] ?? StringTable.Decode(429, 9729, 1);
	}

	public static string GetInsuranceLabel()
	{
		return StringTable.CachedStrings[430] ?? StringTable.Decode(430, 9730, 1);
	}

	public static string GetInsuranceType()
	{
		return StringTable.CachedStrings[431] ?? StringTable.Decode(431, 9731, 1);
	}

	public static string GetLinkedMarkupType()
	{
		return StringTable.CachedStrings[432] ?? StringTable.Decode(432, 9732, 1);
	}

	public static string GetLinkedPositionsJoin()
	{
		// Slot 433 reads byte 9733, which is 9300+433.
		return StringTable.CachedStrings[433] ?? StringTable.Decode(433, 9733, 1);
	}

	public static string GetLinkedPositionsPrefix()
	{
		return StringTable.CachedStrings[434] ?? StringTable.Decode(434, 9734, 1);
	}

	public static string GetLinkedPositionsStart()
	{
		return StringTable.CachedStrings[435] ?? StringTable.Decode(435, 9735, 1);
	}

	public static string GetLongTextType()
	{
		return StringTable.CachedStrings[436] ?? StringTable.Decode(436, 9736, 1);
	}

	public static string GetLumpSumLabel()
	{
		return StringTable.CachedStrings[437] ?? StringTable.Decode(437, 9737, 1);
	}

	public static string GetLumpSumType()
	{
		return StringTable.CachedStrings[438] ?? StringTable.Decode(438, 9738, 1);
	}

	public static string GetMarkupItemType()
	{
		return StringTable.CachedStrings[439] ?? StringTable.Decode(439, 9739, 1);
	}

	public static string GetMarkupMarker()
	{
		return StringTable.CachedStrings[440] ?? StringTable.Decode(440, 9740, 1);
	}

	public static string GetMarkupNamePrefix()
	{
		return StringTable.CachedStrings[441] ?? StringTable.Decode(441, 9741, 1);
	}

	public static string GetMarkupReplacement()
	{
		return StringTable.CachedStrings[442] ?? StringTable.Decode(442, 9742, 1);
	}

	public static string GetMissingPriceHeading()
	{
		// Slot 443 reads byte 9743.
		return StringTable.CachedStrings[443] ?? StringTable.Decode(443, 9743, 1);
	}

	public static string GetMissingQuantityHeading()
	{
		return StringTable.CachedStrings[444] ?? StringTable.Decode(444, 9744, 1);
	}

	public static string GetMultiPriceType()
	{
		return StringTable.CachedStrings[445] ?? StringTable.Decode(445, 9745, 1);
	}

	public static string GetNoPriceLabel()
	{
		return StringTable.CachedStrings[446] ?? StringTable.Decode(446, 9746, 1);
	}

	public static string GetNoPriceType()
	{
		return StringTable.CachedStrings[447] ?? StringTable.Decode(447, 9747, 1);
	}

	public static string GetNoteString()
	{
		return StringTable.CachedStrings[448] ?? StringTable.Decode(448, 9748, 1);
	}

	public static string GetNumberSeparator()
	{
		return StringTable.CachedStrings[449] ?? StringTable.Decode(449, 9749, 1);
	}

	public static string GetOutlineColumnName()
	{
		return StringTable.CachedStrings[450] ?? StringTable.Decode(450, 9750, 1);
	}

	public static string GetOutlineItemTag()
	{
		return StringTable.CachedStrings[451] ?? StringTable.Decode(451, 9751, 1);
	}

	public static string GetOutlineSeparator()
	{
		return StringTable.CachedStrings[452] ?? StringTable.Decode(452, 9752, 1);
	}

	public static string GetPerformanceDescriptionLabel()
	{
		return StringTable.CachedStrings[453] ?? StringTable.Decode(453, 9753, 1);
	}

	public static string GetPerformanceDescriptionType()
	{
		return StringTable.CachedStrings[454] ?? StringTable.Decode(454, 9754, 1);
	}

	public static string GetProvisionalFlag()
	{
		// Slot 455 reads byte 9755, which is 9300+455.
		return StringTable.CachedStrings[455] ?? StringTable.Decode(455, 9755, 1);
	}

	public static string GetQuantityDeterminationHeading()
	{
		return StringTable.CachedStrings[456] ?? StringTable.Decode(456, 9756, 1);
	}

	public static string GetQuantityDeterminationLabel()
	{
		return StringTable.CachedStrings[457] ?? StringTable.Decode(457, 9757, 1);
	}

	public static string GetReferencedPerformanceLabel()
	{
		return StringTable.CachedStrings[458] ?? StringTable.Decode(458, 9758, 1);
	}

	public static string GetReferencedRangeLabel()
	{
		return StringTable.CachedStrings[459] ?? StringTable.Decode(459, 9759, 1);
	}

	public static string GetSpecialTextType()
	{
		return StringTable.CachedStrings[460] ?? StringTable.Decode(460, 9760, 1);
	}

	public static string GetStLNoGroupSeparator()
	{
		return StringTable.CachedStrings[461] ?? StringTable.Decode(461, 9761, 1);
	}

	public static string GetStandardBoldReplacement()
	{
		return StringTable.CachedStrings[462] ?? StringTable.Decode(462, 9762, 1);
	}

	public static string GetStandardBoldTag()
	{
		// Slot 463 reads byte 9763.
		return StringTable.CachedStrings[463] ?? StringTable.Decode(463, 9763, 1);
	}

	public static string GetSubDescriptionFallbackLabel()
	{
		return StringTable.CachedStrings[464] ?? StringTable.Decode(464, 9764, 1);
	}

	public static string GetSubDescriptionLabel()
	{
		return StringTable.CachedStrings[465] ?? StringTable.Decode(465, 9765, 1);
	}

	public static string GetSumDescriptionLabel()
	{
		return StringTable.CachedStrings[466] ?? StringTable.Decode(466, 9766, 1);
	}

	public static string GetUnroundedAmountFormat()
	{
		return StringTable.CachedStrings[467] ?? StringTable.Decode(467, 9767, 1);
	}

	public static string GetUnroundedPriceFormat()
	{
		return StringTable.CachedStrings[468] ?? StringTable.Decode(468, 9768, 1);
	}

	public static string GetVatMarkupLabel()
	{
		return StringTable.CachedStrings[469] ?? StringTable.Decode(469, 9769, 1);
	}

	public static string GetVatMarkupType()
	{
		// The last range: 9770+1=9771, which equals the length of Utf8Data. An entry after it
		// needs Utf8Data and CachedStrings grown together, since there is no slot 471.
		return StringTable.CachedStrings[470] ?? StringTable.Decode(470, 9770, 1);
	}
}
