using Xunit;
using static Jogo;

/// <summary>The text fields, typed into through the start's command, as the validators are called by the field.</summary>
public class CamposDeTextoTests
{
    [Fact]
    public void CampoDeDigitosSoAceitaDigitos()
    {
        Menu();
        Assert.StartsWith("campo: 123\n", Cmd("type digits 1a2-3"));
    }

    [Fact]
    public void CampoDeTelefoneFormataEParaEm14()
    {
        Menu();
        Assert.StartsWith("campo: (555) 123-4567\n", Cmd("type phone 5551234567"));
        Assert.StartsWith("campo: (555) 123-4567\n", Cmd("type phone 555x12345678"));
    }
}
