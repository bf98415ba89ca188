/*
 * Serves a PNG picture of a random four-digit code and stores the same code in the session under
 * "vcode", so a later login post can compare what the user typed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Web.SessionState;

public class ValidateCode : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable => false;

    public void ProcessRequest(HttpContext context)
    {
        // Next(10000) gives 0 to 9999 and D4 zero-pads, so 42 is drawn as "0042".
        string code = new Random().Next(10000).ToString("D4");
        context.Session["vcode"] = code;
        using (Bitmap image = new Bitmap(60, 24))
        using (Graphics g = Graphics.FromImage(image))
        {
            g.Clear(Color.White);
            g.DrawString(code, new Font(FontFamily.GenericSansSerif, 12), Brushes.Black, 6, 2);
            context.Response.ContentType = "image/png";
            image.Save(context.Response.OutputStream, ImageFormat.Png);
        }
    }
}
