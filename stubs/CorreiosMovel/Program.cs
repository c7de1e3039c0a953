// A stand-in for the postal service's mobile lookup page, which these machines can't reach: it
// answers a posted code from ceps.txt in the page's shape, reached as the HTTP proxy.
using System;
using System.IO;
using System.Linq;
using System.Text;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CorreiosMovel
{
    /// <summary>
    /// Stand-in for the postal service's mobile lookup page.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Builds the app from the command-line arguments; it listens where --urls says.
        /// </summary>
        /// <param name="args">Command-line arguments</param>
        /// <returns>The app, not yet started</returns>
        public static WebApplication Build( string[] args )
        {
            WebApplication app = WebApplication.CreateBuilder( args ).Build();
            app.MapPost( "/movel/buscaCepConfirma.do", async ( HttpContext context ) =>
            {
                IFormCollection form = await context.Request.ReadFormAsync();
                string digits = new string( form["cepEntrada"].ToString().Where( char.IsDigit ).ToArray() );
                string html = "<p>Dados não encontrados</p>";
                foreach ( string line in File.ReadAllLines( Path.Combine( AppContext.BaseDirectory, "ceps.txt" ) ) )
                {
                    string[] fields = line.Split( ';' );
                    if ( fields[0].Replace( "-", "" ) == digits )
                    {
                        html = Span( "Logradouro: ", fields[1] ) + Span( "Bairro: ", fields[2] )
                            + Span( "Localidade / UF: ", fields[3] + "   " + fields[4] ) + Span( "CEP: ", fields[0] );
                    }
                }
                context.Response.ContentType = "text/html; charset=ISO-8859-1";
                await context.Response.Body.WriteAsync( Encoding.Latin1.GetBytes( "<html><body>" + html + "</body></html>" ) );
            } );
            return app;
        }

        /// <summary>
        /// A label span and its value span, or nothing for an empty value.
        /// </summary>
        private static string Span( string label, string value )
        {
            if ( value == String.Empty )
                return String.Empty;

            return "<span class=\"resposta\">" + label + "</span><span class=\"respostadestaque\">" + value + "</span>\n";
        }

        static void Main( string[] args )
        {
            Build( args ).Run();
        }
    }
}
