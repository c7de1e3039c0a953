using System;

using Correios.Net;

namespace Example
{
    /// <summary>
    /// Looks up each postal code given on the command line and prints its Address.
    /// </summary>
    class Program
    {
        static void Main( string[] args )
        {
            foreach ( string cep in args )
            {
                Address address = BuscaCep.GetAddress( cep );
                Console.WriteLine( string.Join( " | ", address.Cep, address.Street, address.District,
                    address.City, address.State, address.CepUnico ) );
            }
        }
    }
}
