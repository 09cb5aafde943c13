/*
 * Maps filesystem reply error codes to localized messages from the resource file. Success maps to
 * an empty string, so callers can test for an empty message to detect success. Codes not listed
 * here get the unknown-error text.
 */
using PRIVERIO.Client.ViewModel.Languages;
using Lanlalor.Priverio.Ui;
using static Lanlalor.Priverio.Ui.FileSystemReply.Types;

namespace PRIVERIO.Client.ViewModel.Helpers
{
    public class ErrorCodesTranslator
    {
        public static string GetFilesystemReplyErrorCodeMessage(ErrorCode errorCode)
        {
            switch (errorCode)
            {
                case ErrorCode.Success:
                    return "";
                case ErrorCode.CriticalError:
                    return Resource.FileSystemReply_CriticalError;
                case ErrorCode.AccessDenied:
                    return Resource.FileSystemReply_AccessDenied;
                case ErrorCode.PathNotFound:
                    return Resource.FileSystemReply_PathNotFound;
                case ErrorCode.NotFound:
                    return Resource.FileSystemReply_NotFound;
                default:
                    return Resource.FileSystemReply_UnknownError;
            }
        }
    }
}
