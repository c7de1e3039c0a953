/*
 * Tests BuscaCep.GetAddress against the local lookup page from CorreiosMovel, started once for the
 * test class by the fixture. The fixture starts the page on a port the OS chooses and makes it
 * WebRequest's default proxy, so each lookup is answered by that page. The tests cover a
 * street-level code, a city-wide code and an unknown code.
 */
using System;
using System.Linq;
using System.Net;

using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Correios.Net.Tests
{
    /// <summary>
    /// Starts the stand-in lookup page on a free port and makes it the HTTP proxy.
    /// </summary>
    public class LookupPageFixture : IDisposable
    {
        private readonly WebApplication app;

        public LookupPageFixture()
        {
            // Port 0 lets the OS pick a free port.
            app = CorreiosMovel.Program.Build( new[] { "--urls", "http://127.0.0.1:0" } );
            app.StartAsync().Wait();
            // The bound address is only in Urls once the start has finished.
            WebRequest.DefaultWebProxy = new WebProxy( app.Urls.First() );
        }

        public void Dispose()
        {
            app.StopAsync().Wait();
        }
    }

    public class BuscaCepTests : IClassFixture<LookupPageFixture>
    {
        [Fact]
        public void GetAddressMapsAStreetLevelCode()
        {
            Address address = BuscaCep.GetAddress( "01310-100" );

            Assert.Equal( "01310-100", address.Cep );
            Assert.Equal( "Avenida Paulista", address.Street );
            Assert.Equal( "Bela Vista", address.District );
            Assert.Equal( "São Paulo", address.City );
            Assert.Equal( "SP", address.State );
            Assert.False( address.CepUnico );
        }

        [Fact]
        public void GetAddressFlagsACityWideCode()
        {
            Address address = BuscaCep.GetAddress( "37418-000" );

            Assert.Equal( String.Empty, address.Street );
            Assert.Equal( String.Empty, address.District );
            Assert.Equal( "São Tomé das Letras", address.City );
            Assert.Equal( "MG", address.State );
            Assert.True( address.CepUnico );
        }

        [Fact]
        public void GetAddressLeavesAnUnknownCodeEmpty()
        {
            // The page answers an unknown code with only its not-found paragraph, and every field
            // is expected to be empty rather than null.
            Address address = BuscaCep.GetAddress( "99999-999" );

            Assert.Equal( new[] { "", "", "", "", "" },
                new[] { address.Cep, address.Street, address.District, address.City, address.State } );
            Assert.False( address.CepUnico );
        }
    }
}
