namespace PDFPrint.Entity
{
    /// <summary>
    /// 打印类型：面单 or 发票
    /// </summary>
    public enum TemplateType
    {
        面单,
        发票
    }
}
