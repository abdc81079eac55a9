using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

// O início do jogo: faz a parte do host (registra as cenas, carrega o Menu, roda os quadros) e lê da
// entrada um comando por linha; depois de cada um, o renderer imprime a cena.
public static class Programa
{
    const string Comandos = "comandos: voar N | esperar N | clicar X Y | video Finished|Skipped|Failed";

    static void Main()
    {
        Cenas.Registrar();
        SceneManager.LoadScene("Menu");
        // LoadScene only takes effect at the next frame, so this frame builds the Menu before the
        // first command.
        Engine.Frame();
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            string[] partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int quadros;
            float x, y;
            if (partes.Length == 2 && (partes[0] == "voar" || partes[0] == "esperar") && int.TryParse(partes[1], out quadros))
            {
                Input.fire1Held = partes[0] == "voar";
                for (int i = 0; i < quadros; i++)
                {
                    Engine.Frame();
                }
                // Fire1 is released here so that a later click does not also fly.
                Input.fire1Held = false;
            }
            else if (partes.Length == 3 && partes[0] == "clicar" && float.TryParse(partes[1], out x) && float.TryParse(partes[2], out y))
            {
                Input.mousePosition = new Vector3(x, y, 0);
                Input.mouseButton0Down = true;
                Engine.Frame();
            }
            else if (partes.Length == 2 && partes[0] == "video" && Enum.GetNames(typeof(ShowResult)).Contains(partes[1]))
            {
                Advertisement.nextResult = Enum.Parse<ShowResult>(partes[1]);
            }
            else
            {
                Console.WriteLine(Comandos);
                continue;
            }
            Engine.Render();
        }
    }
}
