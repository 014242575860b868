/*
 * Loads a client certificate and a pinned server certificate hash from a bundled asset, then
 * checks TLS server certificates against that pin. One instance is created lazily from the first
 * Context given and reused afterwards.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Security;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Android.Content;
using Android.Content.Res;
using TalteTor.Interfaces;

namespace TalteTor.PlatformSpecific
{
	public sealed class CertificateManager: ICertificateManager
	{
        private static readonly object locker = new object();
        private static CertificateManager instance = null;
        private byte[] Hash {get;set;}

        public X509Certificate2 Certificate {
            get;
            private set;
        }

        /// <summary>
        /// Uses double-checked locking; once the instance exists, the context passed on later calls
        /// is ignored.
        /// </summary>
        public static CertificateManager Instance(Context context) {
            if (instance == null) {
                lock (locker) {
                    if (instance == null) {
                        instance = new CertificateManager(context);
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Accepts only a certificate whose hash equals Hash in length and every byte; chain and
        /// sslPolicyErrors are not consulted, and a null certificate or hash gives false.
        /// </summary>
        public bool ServerCertificateValidator(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (certificate != null && Hash != null) {
                var certHash = certificate.GetCertHash();
                if (certHash.Length != Hash.Length) return false;
                for (int i = 0; i < certHash.Length; i++) {
                    if (certHash[i] != Hash[i]) return false;
                }
                return true;
            } else {
                return false;
            }
        }

        private CertificateManager(Context context)
        {
            byte[] data = null;
            using (StreamReader dr = new StreamReader(context.Assets.Open("taltetor.cfg", Access.Streaming)))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    dr.BaseStream.CopyTo(ms);
                    data = ms.ToArray();
                }
            }
            // Asset layout: bytes 0–19 are the pin, bytes 20–39 are the certificate password with
            // 32 added to each byte (stored 97 becomes 65), and the rest is certificate data.
            var pl = new List<byte>();
            foreach (var b in data.Skip(20).Take(20)) {
                pl.Add((byte)(b-32));
            }
            Hash = data.Take(20).ToArray();
            Certificate = new X509Certificate2(data.Skip(40).ToArray(), System.Text.Encoding.ASCII.GetString(pl.ToArray()));
        }
    }
}
