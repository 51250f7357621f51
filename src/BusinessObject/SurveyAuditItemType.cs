/*
 * Classifies a survey audit item as a date, person name or other.
 */
namespace ZENROVIA.Audit.Investigation.BusinessObject
{
    public enum SurveyAuditItemType
    {
        Date,
        PersonName,
        Other
    }
}
