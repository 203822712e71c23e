namespace Encore.ReportTemplateManagement.Contract.Enumerations
{
    ///<summary>
    /// Represents an access right on a template.
    ///</summary>
    public enum TemplateAccess
    {

        ///<summary>
        /// Read
        ///</summary>
        Read = 0,

        ///<summary>
        /// Write
        ///</summary>
        Write = 1,

        ///<summary>
        /// Copy
        ///</summary>
        Copy = 2,
    }
}
