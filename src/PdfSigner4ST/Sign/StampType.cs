namespace PdfSigner4ST
{
    /// <summary>
    /// 审图章类型，名称写在签名原因的“-”之后
    /// </summary>
    public enum StampType
    {
        /// <summary>
        /// 审查人员章（盖章位置 2）
        /// </summary>
        Reviewer = 0,

        /// <summary>
        /// 审核人员章（盖章位置 3）
        /// </summary>
        Auditor = 1,

        /// <summary>
        /// 审查机构章（盖章位置 1）
        /// </summary>
        Agency = 2,

        /// <summary>
        /// 审定人员章（盖章位置 4）
        /// </summary>
        Approver = 3
    }
}
