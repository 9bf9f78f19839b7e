using System;
using System.Collections.Generic;

namespace WpfCommon.Service
{
    /// <summary>
    /// 服务器工步文件层级表
    /// </summary>
    public class StepFolderView
    {
        /// <summary>
        /// Path holds the breadcrumb of folders and list holds the entries of the current folder.
        /// </summary>
        public List<StepFolerViewPath> Path { get; set; }
        public List<ResourcesView> list { get; set; }

    }

    /// <summary>
    /// 服务器工步文件层级表
    /// </summary>
    public class StepFolerViewPath
    {
        /// <summary>
        /// 文件夹ID
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 显示的名称
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 是否需要跳转
        /// </summary>
        public Boolean Sign { get; set; }

    }


    /// <summary>
    /// 资源表
    /// </summary>
    public class ResourcesView
    {
        public string resources_id { get; set; }

        public string name { get; set; }

        public FileType file_or_folder { get; set; }

        public string p_folder_id { get; set; }

        /// <summary>
        /// 文件大小，文件夹不需要排序
        /// </summary>
        public double size { get; set; }

        public StorageCap storage_capacity { get; set; }


        public bool is_edge { get; set; }

        public string create_user { get; set; }

        /// <summary>
        /// Nullable, so an entry without an update time deserializes to null.
        /// </summary>
        public Int64? update_time { get; set; }

        public bool is_system { get; set; }

    }


    /// <summary>
    /// StepFile视图搜索表
    /// </summary>
    public class StepFileView
    {
        /// <summary>
        /// 文件ID
        /// </summary>
        public Int64 id { get; set; }
        /// <summary>
        /// 文件名
        /// </summary>
        public string file_name { get; set; }
        /// <summary>
        /// 文件所属文件夹ID
        /// </summary>
        public Int64 folder_id { get; set; }
        /// <summary>
        /// 文件文件相对路径
        /// </summary>
        public string relative_path { get; set; }
        /// <summary>
        /// 文件长度
        /// </summary>
        public Int64 byte_length { get; set; }
        /// <summary>
        /// 参考LONG时间戳：time.ToefaultTime().Ticks
        /// </summary>
        public Int64 update_time { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string update_user { get; set; }
    }

    /// <summary>
    /// StepFile视图文件表
    /// </summary>
    public class FileContent
    {
        /// <summary>
        /// 文件ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 文件名
        /// </summary>
        public string file_name { get; set; }
        /// <summary>
        /// 文件所属文件夹ID
        /// </summary>
        public string folder_id { get; set; }
        /// <summary>
        /// Holds the file body as text.
        /// </summary>
        public string config_text { get; set; }
    }



    public class StepFileIdAndType
    {
        public FileType file_or_folder { get; set; }

        public string id { get; set; }

    }


    /// <summary>
    /// The copy_or_move value selects between a copy and a move of resources_id into to_folder.
    /// </summary>
    public class CopyMove
    {
        public FileType file_or_folder { get; set; }
        public CopyMoveType copy_or_move { get; set; }
        public string resources_id { get; set; }
        public string to_folder { get; set; }
    }
}
