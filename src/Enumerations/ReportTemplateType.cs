namespace Encore.ReportTemplateManagement.Contract.Enumerations
{
    ///<summary>
    /// Represents the template type.
    ///</summary>
    [System.ComponentModel.TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ReportTemplateType
    {
        /// <summary>
        /// System Template
        /// </summary>
        System = 0,
        ///<summary>
        /// Company Template
        /// </summary>
        Company = 1,
        ///<summary>
        /// Office Template
        /// </summary>
        Office = 2,
        ///<summary>
        /// User Template
        /// </summary>
        User = 3
    }
}
