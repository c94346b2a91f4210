namespace IxtaVik
{
    /// <summary>
    /// Transaction validation state
    /// </summary>
    public enum TzValidationState
    {
        /// <summary>
        /// still not validated
        /// </summary>
        NotValidated,
        /// <summary>
        /// validating now
        /// </summary>
        NowProcessed,
        /// <summary>
        /// validation completed
        /// </summary>
        Validated
    }
}
