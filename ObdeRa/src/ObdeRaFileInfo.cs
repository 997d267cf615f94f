/*
 * Holds a file's name, version, MD5 and SHA1 hashes, path and length, all as public string fields.
 */
using System;

namespace ObdeRa
{
    public class ObdeRaFileInfo
    {
        public string FileName;
        public string Version;
        public string MD5;
        public string SHA1;
        public string path;
        public string fileLength;
    }
}
