using System;
using System.Text.RegularExpressions;

namespace Correios.Net.Http
{
    class Response
    {
        /// <summary>
        /// Text
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="responseText">Text of the response</param>
        public Response( string responseText )
        {
            Text = responseText;
        }

        /// <summary>
        /// Get a span value by a Tag
        /// </summary>
        /// <param name="tag">Tag</param>
        /// <returns>Value of Tag</returns>
        private String GetValueByTag( string tag )
        {
            try
            {
                string html = Text;
                html = html.Replace( "\r", "" ).Replace( "\n", "" );
                // Line breaks are removed first so a label and its value span match even when
                // split across lines.
                html = html.Substring( html.IndexOf( "<span class=\"resposta\">" + tag ) );
                // Skips past the value span's opening tag, which is exactly 31 characters long.
                html = html.Substring( html.IndexOf( "<span class=\"respostadestaque\">" ) + 31 );
                string result = html.Substring( 0, html.IndexOf( "</span>" ) );

                return result.Trim();
            }
            catch ( ArgumentOutOfRangeException )
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Transform the response text in an Address
        /// </summary>
        /// <returns>return an Address</returns>
        public Address ToAddress()
        {
            var address = new Address();
            address.Street = GetValueByTag( "Logradouro" );
            address.District = GetValueByTag( "Bairro" );
            // The locality cell holds city, a run of three spaces, then a two-letter state; lazy
            // matching keeps the city alone.
            address.City = Regex.Match( GetValueByTag( "Localidade" ), @"^(.*?)   " ).Groups[1].Value;
            address.State = Regex.Match( GetValueByTag( "Localidade" ), @"([A-Z]{2})$" ).Groups[1].Value;
            address.Cep = GetValueByTag( "CEP" );

            // An empty street on a page that found the code means the code covers a whole city,
            // so it is flagged as a single code; a not-found page has no CEP and stays unflagged.
            if ( address.Street == String.Empty && address.Cep != String.Empty )
                address.CepUnico = true;

            return address;
        }
    }
}
