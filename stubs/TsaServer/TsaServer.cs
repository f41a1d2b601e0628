// 替代品（stand-in）：时间戳服务器（TSA）。在本机回环地址上用 HttpListener 应答 RFC 3161 请求，
// 以 tsa.pfx（由替代的中级 CA 签发，扩展用途 timeStamping）中的私钥对请求的摘要签发时间戳，工作交给 BouncyCastle。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.X509;

namespace PdfSigner4ST.TsaServer
{
    /// <summary>
    /// 时间戳服务器
    /// </summary>
    public class TsaServer
    {
        private TimeStampResponseGenerator generator;
        private long serial;

        /// <summary>
        /// 在 prefix（如 http://127.0.0.1:8318/）上开始应答，返回监听对象
        /// </summary>
        public static HttpListener Start(string prefix)
        {
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            using (FileStream fs = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tsa.pfx")))
            {
                store.Load(fs, "123456".ToCharArray());
            }
            string alias = null;
            foreach (string name in store.Aliases)
            {
                if (store.IsKeyEntry(name))
                {
                    alias = name;
                }
            }
            X509Certificate cert = store.GetCertificate(alias).Certificate;
            TimeStampTokenGenerator tokenGenerator = new TimeStampTokenGenerator(store.GetKey(alias).Key, cert, TspAlgorithms.Sha256, "1.2.3.4.1");
            tokenGenerator.SetCertificates(CollectionUtilities.CreateStore(new List<X509Certificate> { cert }));

            TsaServer server = new TsaServer();
            server.generator = new TimeStampResponseGenerator(tokenGenerator, TspAlgorithms.Allowed);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Thread thread = new Thread(delegate () { server.Serve(listener); });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        private void Serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                HttpListenerResponse response = context.Response;
                MemoryStream body = new MemoryStream();
                context.Request.InputStream.CopyTo(body);
                // Every method and path is answered here. RFC 3161 over HTTP sends queries by POST
                // with content type application/timestamp-query, and neither is checked.
                TimeStampRequest request = new TimeStampRequest(body.ToArray());
                byte[] reply = generator.Generate(request, BigInteger.ValueOf(Interlocked.Increment(ref serial)), DateTime.UtcNow).GetEncoded();
                response.ContentType = "application/timestamp-reply";
                response.OutputStream.Write(reply, 0, reply.Length);
                response.Close();
            }
        }

        /// <summary>
        /// TsaServer.exe [地址前缀]，默认 http://127.0.0.1:8318/
        /// </summary>
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8318/";
            Start(prefix);
            Console.WriteLine("TSA 替代品已在 " + prefix + " 应答");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
