/*
 * Enumerations for ad metadata (education, gender, marital status), ad orientation, zone type and
 * in-app purchase engagement, kept in the AdColony namespace.
 */
using System;
using UnityEngine;

namespace AdColony
{
	/// <summary>
	/// Members get implicit values from 0, so Unknown is each metadata enum's default value.
	/// </summary>
	public enum AdMetadataEducationLevelType
	{
		Unknown,
		GradeSchool,
		SomeHighSchool,
		HighSchool,
		SomeCollege,
		AssociateDegree,
		BachelorDegree,
		GraduateDegree
	}

	public enum AdMetadataGenderType
	{
		Unknown,
		Male,
		Female
	}

	public enum AdMetadataMaritalStatusType
	{
		Unknown,
		Single,
		Married
	}

	public enum AdOrientationType
	{
		AdColonyOrientationPortrait,
		AdColonyOrientationLandscape,
		AdColonyOrientationAll
	}

	public enum AdZoneType
	{
		AdColonyZoneTypeInterstitial,
		AdColonyZoneTypeBanner,
		AdColonyZoneTypeNative
	}

	public enum AdsIAPEngagementType
	{
		AdColonyIAPEngagementEndCard,
		AdColonyIAPEngagementOverlay
	}
}
