/*
 * Defines the kinds of log entry, each tagged with a Description attribute text that code can read
 * through reflection.
 */
namespace TelleFen.LoggingUtility.Enums
{
    public enum LoggingType
    {
        /// <summary>
        /// Empty is the first member, so it has value 0 and is the default for an unset
        /// LoggingType.
        /// </summary>
        [System.ComponentModel.Description("EMPTY")]
        Empty,
        [System.ComponentModel.Description("DEBUG")]
        Debug,
        [System.ComponentModel.Description("ERROR")]
        Error,
        [System.ComponentModel.Description("SOFT ERROR")]
        SoftError,
        [System.ComponentModel.Description("HARD ERROR")]
        HardError
    }
}
