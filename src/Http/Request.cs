using System.IO;
using System.Net;
using System.Text;

namespace Correios.Net.Http
{
    class Request
    {
        /// <summary>
        /// URL
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// DataToSend
        /// </summary>
        public string DataToSend { get; set; }

        /// <summary>
        /// Method
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// ContentType
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public Request( string url, string dataToSend, string method, string contentType )
        {
            Url = url;
            DataToSend = dataToSend;
            Method = method;
            ContentType = contentType;
        }

        public Response Send()
        {
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create( Url );
            request.Method = Method;
            request.ContentType = ContentType;

            // ASCII encoding suits the form body only while it holds plain ASCII characters;
            // others become question marks.
            byte[] postBytes = Encoding.ASCII.GetBytes( DataToSend );

            // The request stream is not closed before GetResponse, so the body's end is never
            // signalled explicitly.
            Stream requestStream = request.GetRequestStream();

            requestStream.Write( postBytes, 0, postBytes.Length );

            WebResponse webResponse = request.GetResponse();
            Stream stream = webResponse.GetResponseStream();

            // The page is decoded as ISO-8859-1 so accented Portuguese letters in names read
            // correctly.
            string resultText = new StreamReader( stream, Encoding.GetEncoding( "ISO-8859-1" ) ).ReadToEnd();

            return new Response( resultText );
        }
    }
}
