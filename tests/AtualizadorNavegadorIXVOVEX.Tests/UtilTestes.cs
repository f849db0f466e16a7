/*
 * Checks that msgDebug prints a timestamped line only while DEBUG is on, then restores DEBUG to
 * true and the console.
 */
using System;
using System.IO;
using WindowsFormsApp1;
using Xunit;

public class UtilTestes
{
    [Fact]
    public void MsgDebugEscreveComAHoraSoComDebugLigado()
    {
        TextWriter anterior = Console.Out;
        StringWriter saida = new StringWriter();
        Console.SetOut(saida);
        try
        {
            Util.DEBUG = true;
            Util.msgDebug("ligado");
            Util.DEBUG = false;
            Util.msgDebug("desligado");
        }
        finally
        {
            Util.DEBUG = true;
            Console.SetOut(anterior);
        }
        // Exactly one line, "ligado", is expected; its ending may be \r\n or \n.
        Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d ligado\r?\n$", saida.ToString());
    }
}
