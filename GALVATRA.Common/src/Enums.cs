/*
 * Defines named constant sets for database choice, eclipses, image types, text filtering, logging,
 * mail, user service calls, thumbnails and watermark positions.
 */
using System;

namespace GALVATRA.Common
{
	public enum DBOPtion
	{
		/// <summary>
		/// Numbering starts at 1, so default(DBOPtion) is 0, which matches no member.
		/// </summary>
		ACCESS2000 = 1,
		ACCESS2003 = 2,
		ACCESS2007 = 3,
		MSSQL2000 = 4,
		MSSQL2005 = 5,
		MSSQL2008 = 6,
		MySql = 7,
		Sqlite = 8
	}

	public enum EclipsePhenomena
	{
		None = 0,
		EclipseOfSun = 1,
		CompleteEclipseOfTheMoon = 2,
		PartialEclipseOfTheMoon = 3
	}

	public enum FileExtension
	{
		JPG = 255216,
		GIF = 7173,
		BMP = 6677,
		PNG = 13780
	}

	/// <summary>
	/// Members are distinct bits and can be combined, so HoldLetter | HoldNumber gives 3.
	/// </summary>
	[Flags]
	public enum FilterOptions
	{
		HoldChinese = 4,
		HoldLetter = 2,
		HoldNumber = 1,
		SBCToDBC = 8
	}

	public enum LogState
	{
		Success = 0,
		Failed = 1,
		Message = 2
	}

	public enum MailFormat
	{
		Text = 0,
		HTML = 1
	}

	public enum MailPriority
	{
		/// <summary>
		/// Only 1, 3 and 5 are named, so default(MailPriority) is 0, which matches no member.
		/// </summary>
		Low = 1,
		Normal = 3,
		High = 5
	}

	public enum ServiceMethod
	{
		CheckUser = 0,
		AddUser = 1,
		ChangeUser = 2,
		DeleteUser = 3
	}

	public enum Syzygy
	{
		None = 0,
		NewMoon = 1,
		FullMoon = 2
	}

	public enum ThumbsMode
	{
		ByHeightAndWidth = 0,
		ByWidth = 1,
		ByHeight = 2,
		CutByHeightOrWidth = 3,
		AddBackColor = 4
	}

	public enum wmPosition
	{
		MM = 0,
		LT = 1,
		LB = 2,
		CT = 3,
		CB = 4,
		RT = 5,
		RB = 6
	}
}
