/*
 * Enumerates four reply kinds: Bool, String, Enum and SimpleString.
 */
using System;

namespace ZENROVIA.Audit.Investigation.BusinessObject.SurveyAnswer
{
    public enum ReplyType
    {
        Bool,
        String,
        Enum,
        SimpleString
    }
}
