/*
 * Converts images in both directions between System.Drawing bitmaps and WPF bitmap types. The
 * methods are static and independent, share no state, and can be called in any order. Each one
 * catches its exceptions and returns null instead, logging to the console in the first method and
 * through Common.LogFile in the other two.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WpfCommon.Helpers
{
    public class BitmapImageHelper
    {
        /// <summary>
        /// Frees the GDI handle that GetHbitmap creates; BitmapToBitmapSource calls it after the
        /// WPF copy has been made.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject([In] IntPtr hObject);

        /// <summary>
        /// 将Bitmap转换为BitmapImage
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static BitmapImage BitmapToBitmapImage(System.Drawing.Bitmap bitmap)
        {
            try
            {
                // Only this method checks for null input; here it returns null without throwing.
                if (null == bitmap)
                {
                    return null;
                }
                BitmapImage bitmapimage = new BitmapImage();
                using (MemoryStream stream = new MemoryStream())
                {
                    // PNG encoding keeps the alpha channel. Save leaves the stream position at the
                    // end, so it is reset to 0 before decoding starts.
                    bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    stream.Position = 0;
                    bitmapimage.BeginInit();
                    bitmapimage.StreamSource = stream;
                    // OnLoad decodes during EndInit, so the image no longer needs the stream once
                    // the using block disposes it. Freeze then lets other threads use it.
                    bitmapimage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapimage.EndInit();
                    bitmapimage.Freeze();
                }
                return bitmapimage;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return null;
            }
        }

        /// <summary>  Bitmap转BitmapSource  </summary>
        public static BitmapSource BitmapToBitmapSource(System.Drawing.Bitmap bitmap)
        {
            try
            {
                // GetHbitmap returns a new GDI handle, which the caller has to free.
                IntPtr hBitmap = bitmap.GetHbitmap();
                // Int32Rect.Empty converts the whole bitmap, and IntPtr.Zero passes no palette.
                BitmapSource wpfBitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap,
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
                DeleteObject(hBitmap);
                return wpfBitmap;
            }
            catch (Exception e)
            {
                Common.LogFile.LogErr($"BitmapToBitmapSource {e}");
            }
            return null;
        }

        /// <summary> BitmapSource转Bitmap  </summary>
        public static System.Drawing.Bitmap BitmapsSourceToBitmap(BitmapSource bitmapSource)
        {
            try
            {
                // With Bgra32 the bytes have the same layout as Format32bppArgb, so the rows can
                // be copied straight across.
                if (bitmapSource.Format != PixelFormats.Bgra32)
                {
                    bitmapSource = new FormatConvertedBitmap(bitmapSource, PixelFormats.Bgra32, null, 0);
                }
                var bitmap = new System.Drawing.Bitmap(bitmapSource.PixelWidth, bitmapSource.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                var data = bitmap.LockBits(new System.Drawing.Rectangle(System.Drawing.Point.Empty, bitmap.Size),
                            System.Drawing.Imaging.ImageLockMode.WriteOnly,
                            System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // The buffer size is Height times Stride. For example, 50 rows with a 400-byte
                // stride (100 pixels at 4 bytes each) gives 20000 bytes.
                bitmapSource.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
                bitmap.UnlockBits(data);
                return bitmap;
            }
            catch (Exception e)
            {
                Common.LogFile.LogErr($"BitmapsSourceToBitmap {e}");
            }
            return null;
        }

    }
}
