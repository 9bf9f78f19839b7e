/*
 * Thin wrappers over the cloud step-file API. Each method builds a path and query, or an anonymous
 * JSON body, and calls HttpClientHelper, which adds the login token; the HTTP status is discarded
 * here. Results are whatever the server's JSON says, or null on failure, so callers must test for
 * null before reading them.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using WpfCommon.Service;

namespace BTSService.Services
{
    /// <summary>
    /// 云工步文件: 目录列表、新建目录、保存/读取/下载文件、重命名、复制移动、删除
    /// 接口返回 ResultModelStepFile 形式的JSON, 连接失败时返回null
    /// </summary>
    public static class StepFileService
    {
        /// <summary>
        /// 目录(空为根目录)的路径与其中的文件和子目录
        /// </summary>
        public static ResultModelStepFile<StepFolderView> GetStepFileFolderList(string folderId)
        {
            // A null folderId is sent as an empty value, which requests the root. The value is
            // URL-encoded so that ids with reserved characters survive.
            return HttpClientHelper.Get<ResultModelStepFile<StepFolderView>>("api/stepFile/folderList?folderId=" + WebUtility.UrlEncode(folderId ?? string.Empty), out _);
        }

        /// <summary>
        /// id 为空时新建目录, 否则改名
        /// </summary>
        public static ResultModelStepFile<bool> SaveFolder(string id, string name, string parentId, string remark)
        {
            return HttpClientHelper.Post<ResultModelStepFile<bool>>("api/stepFile/saveFolder", new { id, name, parentId, remark }, out _);
        }

        /// <summary>
        /// id 为空时新建文件, 否则覆盖; 带上工步适用的电流与电压量程; 返回文件的 id
        /// </summary>
        public static ResultModelStepFile<long> SaveFile(string id, string fileName, string folderId, string remark, string content, int[] currRange, int[] voltRange)
        {
            // content is sent under the key configText. The range arrays are serialized as JSON
            // arrays, and null arrays as null.
            return HttpClientHelper.Post<ResultModelStepFile<long>>("api/stepFile/saveFile", new { id, fileName, folderId, remark, configText = content, currRange, voltRange }, out _);
        }

        /// <summary>
        /// 文件内容, config_text 为 Base64
        /// </summary>
        public static ResultModelStepFile<FileContent> GetStepFileContent(string id)
        {
            return HttpClientHelper.Get<ResultModelStepFile<FileContent>>("api/stepFile/content?id=" + WebUtility.UrlEncode(id ?? string.Empty), out _);
        }

        public static Task<bool> DownloadFile(string id, string fileName, HttpClientHelper.ProgressDelegate progress)
        {
            // Unlike the other calls, this one is asynchronous and returns only true or false,
            // with the failure reason in the log.
            return HttpClientHelper.Download("api/stepFile/download?id=" + WebUtility.UrlEncode(id ?? string.Empty), fileName, progress);
        }

        public static ResultModelStepFile<bool> Rename(string id, string newName, FileType type)
        {
            // The type is sent under the key fileOrFolder.
            return HttpClientHelper.Post<ResultModelStepFile<bool>>("api/stepFile/rename", new { id, newName, fileOrFolder = type }, out _);
        }

        /// <summary>
        /// 一次请求复制或移动多项, 返回处理的项数
        /// </summary>
        public static ResultModelStepFile<int> CopyOrMove(List<CopyMove> list)
        {
            // The list itself is posted as the JSON body, a bare array.
            return HttpClientHelper.Post<ResultModelStepFile<int>>("api/stepFile/copyOrMove", list, out _);
        }

        public static ResultModelStepFile<int> DeleteFileAndFolder(List<StepFileIdAndType> list)
        {
            // The items are sent as a bare JSON array in one request, with each item's id and
            // type, so files and folders are deleted together.
            return HttpClientHelper.Post<ResultModelStepFile<int>>("api/stepFile/delete", list, out _);
        }
    }
}
