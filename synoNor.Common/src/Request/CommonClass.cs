/*
 * Groups three request shapes for image and file handling: CommonClass holds a folder, photo and a
 * list of ImagePath entries, ImagePath describes one file, and FileRequestDto names one file in a
 * folder.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Request
{
    public class CommonClass
    {
        public string folderName { get; set; }
        public string Photo { get; set; }
        public int EntityId { get; set; }

        public List<ImagePath> ImagePathDetails { get; set; }
    }

    public class ImagePath
    {
        public string Photo { get; set; }
        public int SrNo { get; set; }
        public string OriginalName { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }

    public class FileRequestDto
    {
        public string Folder { get; set; }
        public string FileName { get; set; }
        public int EntityId { get; set; }
        /// <summary>
        /// Download starts false, so a request that never sets it keeps false.
        /// </summary>
        public bool Download { get; set; } = false;
    }
}
