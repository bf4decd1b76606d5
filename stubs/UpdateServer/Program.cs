// Stands in for the update server: answers http://localhost:8000/version with the version given on the command line.
using System;
using System.Net;
using System.Text;

HttpListener listener = new HttpListener();
listener.Prefixes.Add("http://localhost:8000/");
listener.Start();
Console.WriteLine("Answering http://localhost:8000/version with " + args[0]);
while (true)
{
    HttpListenerContext context = listener.GetContext();
    bool found = context.Request.Url.AbsolutePath == "/version";
    byte[] body = Encoding.UTF8.GetBytes(found ? args[0] : "");
    context.Response.StatusCode = found ? 200 : 404;
    context.Response.OutputStream.Write(body, 0, body.Length);
    context.Response.Close();
}
