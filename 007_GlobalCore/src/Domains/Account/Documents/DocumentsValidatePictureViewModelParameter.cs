/*
 * Parameter holder for the document picture validation view model, filled either property by
 * property or through the four-argument constructor.
 */
namespace Global.Core.Domains.Account.Documents
{
    public class DocumentsValidatePictureViewModelParameter
    {
        public DocumentsValidatePictureViewModelParameter()
        {
        }

        /// <summary>
        /// The argument order differs from the property order: doubleSidedDocument comes second,
        /// before image.
        /// </summary>
        public DocumentsValidatePictureViewModelParameter(int id, bool doubleSidedDocument, string image, bool isBothSidesMandatory)
        {
            Id = id;
            Image = image;
            IsBothSidesMandatory = isBothSidesMandatory;
            DoubleSidedDocument = doubleSidedDocument;
        }

        public int Id { get; set; }
        public string Image { get; set; }
        public bool IsBothSidesMandatory { get; set; }
        public bool DoubleSidedDocument { get; set; }
    }
}
