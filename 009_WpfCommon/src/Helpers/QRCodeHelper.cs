/*
 * Renders a text message as a QR code and returns it as a WPF ImageSource, either plain or with an
 * icon in the middle. Both overloads build the code with QRCoder at error correction level L,
 * UTF-8 and the requested version. They draw black modules on white with a quiet-zone border into
 * a GDI+ Bitmap, then wrap a GDI bitmap handle as a BitmapSource. The handle is released in
 * finally through gdi32 DeleteObject. On failure the result is null, and only the first overload
 * logs the exception.
 */
using QRCoder;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace WpfCommon.Helpers
{
    public static class QRCodeHelper
    {
        /// <summary>
        /// 生成无icon二维码ImageSource
        /// </summary>
        /// <param name="msg">二维码信息</param>
        /// <param name="version">20, 版本1:21x21,版本2:25x25.....,版本9:53x53,依次加4,版本40:177x177</param>
        /// <param name="pixel">像素密度, 6,此时二维码图片大小为: 版本1:21*6=126x126, 版本2:25*6=150x150</param>
        /// <returns></returns>
        public static ImageSource GetQRCodeImg(string msg, int version, int pixel)
        {
            // Starting at zero lets finally delete a handle only when GetHbitmap actually produced
            // one.
            IntPtr ptr = IntPtr.Zero;
            try
            {
                //参数1: 二维码字符串
                //参数2: 二维码容错级别
                //参数3: 快速渲染(true,快速、耗费内存)
                //参数4: 二维码规范(常为true)
                //参数5: 字符编码模式
                //参数6: 版本号(4: 33x33, 20: 97x97)
                Bitmap ss = new QRCode(new QRCodeGenerator().CreateQrCode(msg, QRCodeGenerator.ECCLevel.L, true, true, QRCodeGenerator.EciMode.Utf8, version))
                    .GetGraphic(pixel, System.Drawing.Color.Black, System.Drawing.Color.White, true);
                // GetHbitmap allocates an unmanaged GDI bitmap that garbage collection does not
                // free, which is why finally calls DeleteObject on it.
                ptr = ss.GetHbitmap();
                return Imaging.CreateBitmapSourceFromHBitmap(ptr, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes to the log before null
                // is returned.
                Common.LogFile.LogErr(ex.ToString());
                return null;
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    //删除gdi绘图对象，避免内存溢出
                    if (!DeleteObject(ptr))
                    {
                        // A failed DeleteObject raises Win32Exception from finally, carrying the
                        // last error recorded by the import, and that replaces the normal return.
                        throw new Win32Exception();
                    }
                }
            }
        }

        /// <summary>
        /// 生成二维码ImageSource
        /// </summary>
        /// <param name="msg">二维码信息</param>
        /// <param name="version">20, 版本1:21x21,版本2:25x25.....,版本9:53x53,依次加4,版本40:177x177</param>
        /// <param name="pixel">像素密度, 6,此时二维码图片大小为: 版本1:21*6=126x126, 版本2:25*6=150x150</param>
        /// <param name="icon">中间的icon图标</param>
        /// <returns></returns>
        public static ImageSource GetQRCodeImg(string msg, int version, int pixel, Bitmap icon)
        {
            IntPtr ptr = IntPtr.Zero;
            try
            {
                //参数1: 二维码字符串
                //参数2: 二维码容错级别
                //参数3: 快速渲染(true,快速、耗费内存)
                //参数4: 二维码规范(常为true)
                //参数5: 字符编码模式
                //参数6: 版本号(4: 33x33, 20: 97x97)
                Bitmap ss = new QRCode(new QRCodeGenerator().CreateQrCode(msg, QRCodeGenerator.ECCLevel.L, true, true, QRCodeGenerator.EciMode.Utf8, version))
                    .GetGraphic(pixel, System.Drawing.Color.Black, System.Drawing.Color.White, icon, 15, 1, true);
                // In this overload the icon is drawn over the centre at 15 percent of the image
                // size with a border width of 1, on top of the finished code.
                ptr = ss.GetHbitmap();
                return Imaging.CreateBitmapSourceFromHBitmap(ptr, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            catch
            {
                // Here errors are swallowed without logging, so a null result gives no clue to the
                // cause.
                return null;
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    //删除gdi绘图对象，避免内存溢出
                    if (!DeleteObject(ptr))
                    {
                        throw new Win32Exception();
                    }
                }
            }
        }

        /// <summary>
        /// SetLastError makes the GDI error code available to Win32Exception when DeleteObject
        /// returns false.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);
    }
}
