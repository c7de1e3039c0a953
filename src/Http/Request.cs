/*
 * Sends one HTTP request with a string body and returns the whole reply, wrapped in a Response.
 * The constructor only stores the four settings, and Send reads them when it is called. Changing a
 * property between construction and Send therefore changes the request.
 */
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

            // Encoding.ASCII turns each non-ASCII character in the body into '?', so the body
            // should hold only ASCII text.
            byte[] postBytes = Encoding.ASCII.GetBytes( DataToSend );

            // The request stream is closed before GetResponse, so the body's end is signalled.
            using ( Stream requestStream = request.GetRequestStream() )
            {
                requestStream.Write( postBytes, 0, postBytes.Length );
            }

            using ( WebResponse webResponse = request.GetResponse() )
            using ( Stream stream = webResponse.GetResponseStream() )
            using ( StreamReader reader = new StreamReader( stream, Encoding.GetEncoding( "ISO-8859-1" ) ) )
            {
                string resultText = reader.ReadToEnd();

                return new Response( resultText );
            }
        }
    }
}
