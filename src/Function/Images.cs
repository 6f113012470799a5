/*
 * Converts between image bytes and Image objects: bytes become an independent Bitmap, and a file
 * on disk is read into bytes and then deleted.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace QuadeZo.Function
{
    public class Images
    {
        /// <summary>
        /// 将字节数组转换为图片
        /// </summary>
        /// <param name="bytedata"></param>
        /// <returns></returns>
        public Image ByteToImage(byte[] bytedata)
        {
            // A null array, or one of exactly one byte, returns null instead of an image.
            if (bytedata == null || bytedata.Length == 1) return null;
            MemoryStream Ms = new MemoryStream(bytedata);

            // 复制一份，关闭流之后图片仍可使用
            Image image;
            // The source image is disposed at the end of the using block, leaving only the Bitmap
            // copy to return.
            using (Image source = Image.FromStream(Ms)) image = new Bitmap(source);

            Ms.Close(); Ms.Dispose();
            return image;
        }

        /// <summary>
        /// 将图片转换为字节数组并删除原先的待转换图片
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public byte[] ImageToByte(string Path)
        {
            FileStream Fs = new FileStream(Path, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[Fs.Length];
            Fs.Read(data, 0, data.Length);

            Fs.Close(); Fs.Dispose();

            //GDI+ 中发生一般性错误解决方法
            FileInfo Fi = new FileInfo(Path);
            // The source file is removed after reading, so a path can be converted only once; a
            // second call fails to open the missing file.
            Fi.Delete();

            return data;
        }
    }
}
