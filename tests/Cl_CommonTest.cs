/*
 * Checks that Cl_Common.Common.ProgramVersion follows the static
 * Cl_ProgramProperties.IsDesktopApplication flag, and the program name when it is false; the flag
 * stays false afterwards.
 */
using elmeTia.Utilities;
using Xunit;

namespace ProductionCommon.Tests
{
    public class Cl_CommonTest
    {
        [Fact]
        public void WersjaProgramuZalezyOdSystemu()
        {
            Cl_ProgramProperties.IsDesktopApplication = true;
            Assert.Equal("2.2.0", Cl_Common.Common.ProgramVersion);

            Cl_ProgramProperties.IsDesktopApplication = false;
            Assert.Equal("2.0.4", Cl_Common.Common.ProgramVersion);
            Assert.Equal("inDodatki - Produkcja (start)", Cl_Common.Common.ProgramName);
        }
    }
}
