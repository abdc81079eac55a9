/*
 * Builds each scene as a delegate that the engine runs when that scene is loaded. Every builder
 * first calls Comuns for the camera and the fade, then creates objects with Criar or Botao and
 * wires the script fields by hand before any Start runs. Objects join the scene in the order they
 * are created, and the engine uses that order to list them, send them messages and find them by
 * name.
 */
using UnityEngine;
using UnityEngine.UI;

// As cenas do jogo, montadas como o Unity as carregaria dos seus arquivos de cena: cada objeto com os
// seus scripts e os campos públicos ligados. Os botões: Play (640, 360), About (640, 216),
// Voltar (928, 72), Som (1072, 648); na Gameplay, vida extra (640, 360) e reiniciar (640, 144).
public static class Cenas
{
    /// <summary>
    /// Must run before the first Engine.Frame after a LoadScene, because the frame looks the scene
    /// up by name; calling it again only overwrites the same three keys.
    /// </summary>
    public static void Registrar()
    {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Gameplay"] = Gameplay;
        Engine.scenes["GameOver"] = FimDeJogo;
    }

    static void Menu()
    {
        Comuns();
        Criar("Instrucoes", 0, 3, 0).AddComponent<Instrucoes>();
        Botao("Play", 0, 0, -1, "Reiniciar").AddComponent<Reiniciar>().Over = true;
        About about = Botao("About", 0, -2, -1, "UI").AddComponent<About>();
        about.about = Criar("Painel", -6, 0, -5);
        // A button's pixel follows from the camera at the origin and 72 pixels per unit: (4, -4)
        // gives x 640 + 4·72 = 928 and y 360 − 4·72 = 72.
        about.voltar = Botao("Voltar", 4, -4, 6, "Voltar");
        BotaoSom();
    }

    static void Gameplay()
    {
        Comuns();
        for (int i = 1; i <= 4; i++)
        {
            // Fundo1 gets z 9 and Fundo4 gets z 6; the tags c1 to c4 are all that sets the four
            // Parallax objects apart here.
            GameObject fundo = Criar("Fundo" + i, 0, 0, 10 - i);
            fundo.tag = "c" + i;
            fundo.AddComponent<Renderer>();
            fundo.AddComponent<Parallax>();
        }
        GameObject jack = Criar("Jack", -4, 0, 0);
        Rigidbody2D corpo = jack.AddComponent<Rigidbody2D>();
        corpo.mass = 20;
        // With the engine's 0.02 s step, each frame adds 9.81 × 0.4 × 0.02 ≈ 0.078 of downward
        // speed, and then drag 1 divides the speed by 1.02.
        corpo.gravityScale = 0.4f;
        corpo.drag = 1;
        jack.AddComponent<Animator>();
        jack.AddComponent<AudioSource>();
        jack.AddComponent<BoxCollider2D>();
        jack.AddComponent<Movimentacao_Jack>();

        GameObject june = Criar("June", 6, 0, 0);
        june.AddComponent<Inimigo>().jack = jack;
        Criar("Base", 6, -1.2f, 0).AddComponent<Base_Inimigo>().June = june;

        GameObject tiro = Criar("Tiro", 6, 0, -4);
        tiro.AddComponent<AudioSource>();
        tiro.AddComponent<BoxCollider2D>();
        Tiro script_tiro = tiro.AddComponent<Tiro>();
        script_tiro.inimigo = june;
        script_tiro.Vida = Coracao(1);
        script_tiro.Vida2 = Coracao(2);
        script_tiro.Vida3 = Coracao(3);

        // x 20 lies beyond the right edge of the view, which spans about ±8.9 units (640 / 72)
        // around the camera.
        GameObject moeda = Criar("Moeda", 20, 0, -6);
        moeda.AddComponent<AudioSource>();
        moeda.AddComponent<BoxCollider2D>();
        Moeda script_moeda = moeda.AddComponent<Moeda>();
        script_moeda.Texto = Criar("Pontos", 6, 4.3f, -6).AddComponent<Text>();
        script_moeda.Texto2 = Criar("Pontos2", 6.05f, 4.25f, -5).AddComponent<Text>();
        script_moeda.Coletou = Criar("Coletou", -10, -10, -6);
        script_moeda.Passou = Criar("Passou", -10, -10, -6);
        script_moeda.Jack = jack;

        Criar("Aviao", 10, 6, 5).AddComponent<Aviao>();
        GameObject carro = Criar("Carro", -12, -4.5f, 5);
        carro.AddComponent<Animator>();
        carro.AddComponent<AudioSource>().Play();
        carro.AddComponent<Carro>();

        // Both buttons and Tap start at y 12, above the view's top edge at y 5, so no click can
        // reach them until they are moved.
        GameObject reiniciar = Botao("Reiniciar", 0, 12, -10, "Reiniciar");
        reiniciar.AddComponent<Reiniciar>().Over = false;
        VidaExtra vidaExtra = Botao("VidaExtra", 0, 12, -10, "UI").AddComponent<VidaExtra>();
        vidaExtra.Reiniciar = reiniciar;
        vidaExtra.tap = Criar("Tap", 0, 12, -5);
    }

    static void FimDeJogo()
    {
        Comuns();
        GameObject fim = Criar("GameOver", 0, 1, 0);
        fim.AddComponent<AudioSource>();
        GameOver gameOver = fim.AddComponent<GameOver>();
        gameOver.pontuacao = Criar("Pontuacao", 0, 1, -1).AddComponent<Text>();
        gameOver.Vitoria = new AudioClip { name = "Vitoria" };
        gameOver.Derrota = new AudioClip { name = "Derrota" };
        Botao("Play", 0, 0, -1, "Reiniciar").AddComponent<Reiniciar>().Over = true;
        BotaoSom();
    }

    static void Comuns()
    {
        // Created first so that Camera.main, the first Camera in object order, is this one.
        Criar("Main Camera", 0, 0, -10).AddComponent<Camera>();
        Criar("Fade", 0, 0, -9).AddComponent<Fade>().fadeOutTexture = new Texture2D(1, 1);
    }

    static void BotaoSom()
    {
        Botao("Som", 6, 4, -1, "Som").AddComponent<Som>().sem = Criar("Sem", -10, -10, -2);
    }

    static GameObject Coracao(int id)
    {
        // Hearts sit at x -7.4, -6.8 and -6.2 for id 1, 2 and 3.
        GameObject coracao = Criar("Vida" + id, -8 + 0.6f * id, 4.3f, 0);
        coracao.AddComponent<Vida>().ID = id;
        return coracao;
    }

    static GameObject Botao(string nome, float x, float y, float z, string camada)
    {
        GameObject botao = Criar(nome, x, y, z);
        botao.AddComponent<BoxCollider2D>();
        // Layer names other than UI get numbers from 8 up in order of first use, so Reiniciar,
        // Voltar and Som get distinct layers that a Raycast mask can pick out.
        botao.layer = LayerMask.NameToLayer(camada);
        return botao;
    }

    static GameObject Criar(string nome, float x, float y, float z)
    {
        GameObject objeto = new GameObject(nome);
        objeto.transform.position = new Vector3(x, y, z);
        return objeto;
    }
}
