using System;
using System.Linq;
using System.IO;
using System.Windows;

namespace Jalvatia.Common
{
    public static class DirectoryUtil
    {
        /// <summary>
        /// 경로 존재여부 확인 후 없으면 생성
        /// </summary>
        /// <param name="path">경로</param>
        public static void NotExistCreate(string path)
        {
            // Directory.CreateDirectory also makes any missing parent folders, so a nested
            // destination path needs no separate setup.
            if (!Directory.Exists(path))
            {
                //폴더가 없으면 생성
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// 파일복사
        /// </summary>
        /// <param name="srcPath">원본 디렉토리</param>
        /// <param name="destPath">목적 디렉토리</param>
        /// <param name="fileName">파일명</param>
        public static bool CopyFile(string srcPath, string destPath, string fileName)
        {
            // Any failure, such as a missing source file or a locked target, is written to the
            // console and reported as false instead of thrown.
            try
            {
                //디렉토리 체크
                NotExistCreate(destPath);

                //파일 복사
                File.Copy(Path.Combine(srcPath, fileName), Path.Combine(destPath, fileName), true);
                return true;
            }
            catch (Exception e)
            {
                //에러시 메세지 표시
                Console.WriteLine(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 파일이름 바꾸기(예:XG5000) xgwx 확장자가 없기 때문에 ProParam 파일과 LSIS_global.csv 파일확장자 변경 불가능함.
        /// </summary>
        /// <param name="destPath"></param>
        public static void RenameLSFile(string destPath)
        {
            DirectoryInfo di = new DirectoryInfo(destPath);
            foreach(FileInfo fi in di.GetFiles())
            {
                // The ".CSV" check ignores case, so a name with ".csv" in lower case is excluded
                // here too.
                if (fi.Name.IndexOf(".CSV", StringComparison.OrdinalIgnoreCase) < 0 && !fi.Name.Contains(".xgwx"))
                {
                    // Only the first file that passes the check gets ".IL" appended; the break
                    // leaves every later file unchanged.
                    File.Move(Path.Combine(destPath, fi.Name), Path.Combine(destPath, fi.Name + ".IL"));
                    break;
                }
            }
        }
    }
}
