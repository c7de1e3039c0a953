/*
 * Looks up the address for a postal code by posting a form to the Correios mobile lookup page and
 * parsing the returned HTML. Control runs from GetAddress through Request.Send to
 * Response.ToAddress.
 */
using Correios.Net.Http;

namespace Correios.Net
{
    public class BuscaCep
    {
        /// <summary>
        /// Gets the Address by cep.
        /// </summary>
        /// <param name="cep">Cep</param>
        /// <returns>Address</returns>
        public static Address GetAddress( string cep )
        {
            Address address = new Address();
            address.Cep = cep;

            string url = "http://m.correios.com.br/movel/buscaCepConfirma.do";
            string data = "cepEntrada=" + cep + "&tipoCep=&cepTemp=&metodo=buscarCep";
            string method = "POST";
            string contentType = "application/x-www-form-urlencoded";
            Request request = new Request( url, data, method, contentType );
            Response response = request.Send();
            // Network or HTTP errors from Send surface as exceptions; otherwise the result comes
            // from the page text alone.
            return response.ToAddress();
        }
    }
}
