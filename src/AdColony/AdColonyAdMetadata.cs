/*
 * Declares the gender, marital status and education choices for ad metadata; each enum pins
 * Unknown to zero, so a default value reads as Unknown.
 */
using System;
using UnityEngine;

namespace AdColony
{
    public enum AdMetadataGenderType
    {
        Unknown = 0,
        Male,
        Female,
    }

    public enum AdMetadataMaritalStatusType
    {
        Unknown = 0,
        Single,
        Married
    }

    public enum AdMetadataEducationLevelType
    {
        Unknown = 0,
        GradeSchool,
        SomeHighSchool,
        HighSchool,
        SomeCollege,
        AssociateDegree,
        BachelorDegree,
        GraduateDegree
    }
}
