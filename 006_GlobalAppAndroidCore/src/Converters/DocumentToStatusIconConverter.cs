/*
 * Maps a document status to the drawable resource of its status icon. Pending and Validate each
 * have their own icon.
 */
using System;
using System.Globalization;
using Cirrious.CrossCore.Converters;
using Global.Core.Domains.Documents;

namespace Global.AppAndroid.Core.Converters
{
    public class DocumentToStatusIconConverter : MvxValueConverter<DocumentStatus, int>
    {
        protected override int Convert(DocumentStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DocumentStatus.Pending:
                    return Resource.Drawable.global_documents_document_status_pending;
                case DocumentStatus.Validate:
                    return Resource.Drawable.global_documents_document_status_validated;
                // Every other status, including any value outside the named cases, gets the
                // refused icon.
                default:
                    return Resource.Drawable.global_documents_document_status_refused;
            }
        }
    }
}
