using TMPro;
using Xunit;

public class CamposDeTextoTests
{
    // Feeds characters as a text field with a custom validator does: the validator inserts them.
    static string Digitar(TMP_InputValidator validador, string entrada)
    {
        string texto = "";
        int pos = 0;
        foreach (char ch in entrada) validador.Validate(ref texto, ref pos, ch);
        return texto;
    }

    [Fact]
    public void CampoDeDigitosSoAceitaDigitos()
    {
        Assert.Equal("123", Digitar(new TMP_DigitValidator(), "1a2-3"));
    }

    [Fact]
    public void CampoDeTelefoneFormataEParaEm14()
    {
        Assert.Equal("(555) 123-4567", Digitar(new TMP_PhoneNumberValidator(), "5551234567"));
        Assert.Equal("(555) 123-4567", Digitar(new TMP_PhoneNumberValidator(), "555x12345678"));
    }
}
