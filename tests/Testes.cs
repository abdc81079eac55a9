using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Cada trabalho do jogo pelas cenas do programa de início, e as regras em
// que se apoiam. O engine stand-in é estático: os testes desta classe rodam um de cada vez.
public class Testes
{
    readonly StringWriter saida = new StringWriter();

    public Testes()
    {
        // Clears the in-memory prefs left by the previous test; this call does not touch the file.
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 1;
        Advertisement.nextResult = null;
        Input.fire1Held = false;
        Cenas.Registrar();
        Console.SetOut(saida);
    }

    [Fact]
    public void Play_carrega_a_Gameplay_de_fora_dela()
    {
        foreach (string cena in new[] { "Menu", "GameOver" })
        {
            Carregar(cena);
            // (640, 360) is world (0, 0), where Play sits in both scenes.
            Clicar(640, 360);
            // LoadScene only queues the scene; this frame builds it.
            Engine.Frame();
            Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void About_abre_e_fecha_o_painel()
    {
        Carregar("Menu");
        // About sits at (0, -2): 360 − 2·72 = 216.
        Clicar(640, 216);
        Quadros(12);
        Assert.Equal(0, Posicao("Painel").x);
        Assert.Equal(-6, Posicao("Voltar").z);
        Clicar(928, 72);
        Quadros(11);
        Assert.Equal(-6, Posicao("Painel").x);
        Assert.Equal(6, Posicao("Voltar").z);
    }

    [Fact]
    public void Som_liga_e_desliga_e_a_cena_abre_muda()
    {
        Carregar("Menu");
        // Som sits at (6, 4): one click mutes and moves Sem onto the button, and the next unmutes
        // and parks it again.
        Clicar(1072, 648);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(new Vector3(6, 4, -2), Posicao("Sem"));
        Clicar(1072, 648);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(-10, Posicao("Sem").x);
        // A third click leaves the sound off, so GameOver opens with Sem already on its button,
        // and one click turns the sound back on.
        Clicar(1072, 648);
        Carregar("GameOver");
        Assert.Equal(new Vector3(6, 4, -2), Posicao("Sem"));
        Clicar(1072, 648);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void Jack_sobe_com_Fire1_e_cai_sem()
    {
        Carregar("Gameplay");
        Input.fire1Held = true;
        Quadros(50);
        Assert.True(Posicao("Jack").y > 0.5f);
        Assert.True(Estado("Jack", "JackFly"));
        Assert.Contains("sound: Jack", saida.ToString());
        Input.fire1Held = false;
        float y = Posicao("Jack").y;
        Quadros(100);
        Assert.True(Posicao("Jack").y < y);
        Assert.True(Estado("Jack", "JackIdle"));
        Assert.False(GameObject.Find("Jack").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void June_persegue_Jack_com_a_base_embaixo()
    {
        Carregar("Gameplay");
        Quadros(300);
        float y = Posicao("June").y;
        Engine.Frame();
        Assert.True(Posicao("Jack").y < Posicao("June").y);
        // Between two frames, June moves 0.07 down toward the lower Jack, and Base keeps 1.2 under
        // June.
        Assert.Equal(y - 0.07f, Posicao("June").y, 3);
        Assert.Equal(Posicao("June").y - 1.2f, Posicao("Base").y, 3);
    }

    [Fact]
    public void O_tiro_voa_e_acerta_Jack()
    {
        Carregar("Gameplay");
        float x = Posicao("Tiro").x;
        Engine.Frame();
        // At Score 0 the shot moves 0.15 left per frame.
        Assert.Equal(x - 0.15f, Posicao("Tiro").x, 3);
        // Hovers Jack around y 0 until one heart has moved to y 10.
        Jogar(0, () => Golpes() == 1);
        Assert.Equal(10, Posicao("Vida1").y);
        Assert.Equal("s", PlayerPrefs.GetString("Tiro"));
        Assert.Contains("vibrate", saida.ToString());
        Assert.Contains("sound: Tiro", saida.ToString());
        // The injured state lasts through 39 more frames and is over within 3 frames after that.
        Quadros(39);
        Assert.True(Estado("Jack", "JackInjured"));
        Quadros(3);
        Assert.False(Estado("Jack", "JackInjured"));
    }

    [Fact]
    public void Jack_pega_a_moeda()
    {
        Carregar("Gameplay");
        PegarMoeda();
        Assert.Contains("sound: Moeda", saida.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("Score"));
        Assert.Equal(" 1", Texto("Pontos"));
        Assert.Equal(" 1", Texto("Pontos2"));
        Engine.Frame();
        Assert.True(Estado("Jack", "JackTakeCoin"));
        float y = Posicao("Coletou").y;
        Quadros(12);
        Assert.True(Posicao("Coletou").y > y);
        Assert.False(Estado("Jack", "JackTakeCoin"));
    }

    [Fact]
    public void O_fim_da_corrida_mostra_reiniciar_que_guarda_o_recorde()
    {
        PerderAsVidas();
        PlayerPrefs.SetInt("Score", 3);
        float juneY = Posicao("June").y;
        // Reiniciar is still above the view 140 frames after the third hit; 20 frames later it is
        // at (0, -3), the pixel (640, 144) clicked below.
        Quadros(140);
        Assert.Equal(12, Posicao("Reiniciar").y);
        Quadros(20);
        Assert.Equal(new Vector3(0, -3, -4), Posicao("Reiniciar"));
        Assert.True(Posicao("Jack").x < -4);
        Assert.Equal(juneY, Posicao("June").y);
        Clicar(640, 144);
        Engine.Frame();
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
    }

    [Fact]
    public void O_video_assistido_da_mais_uma_vida()
    {
        PerderAsVidas();
        Engine.Frame();
        Assert.Equal(new Vector3(0, 0, -4), Posicao("VidaExtra"));
        Assert.Equal(new Vector3(0, 1.6f, -5), Posicao("Tap"));
        // nextResult must be set before the click that shows the video.
        Advertisement.nextResult = ShowResult.Finished;
        Clicar(640, 360);
        Engine.Frame();
        Assert.Equal("n", PlayerPrefs.GetString("Over"));
        Assert.Equal(4.3f, Posicao("Vida3").y);
        Assert.Equal(12, Posicao("VidaExtra").y);
        Assert.Equal(12, Posicao("Reiniciar").y);
        Quadros(60);
        Assert.True(Posicao("Jack").x >= -4);
        // Holds Jack at his current height until all three hearts are gone again.
        Jogar(Posicao("Jack").y, () => Golpes() == 3);
        Quadros(49);
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
        Quadros(2);
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GameOver_mostra_os_pontos_e_toca_uma_vez()
    {
        PlayerPrefs.SetInt("Score", 2);
        PlayerPrefs.SetInt("HighScore", 5);
        Carregar("GameOver");
        Quadros(5);
        Assert.Equal("Score: 2\nHighscore: 5", Texto("Pontuacao"));
        // Score 2 below HighScore 5 plays Derrota once within 5 frames; a later test shows a tie
        // playing Vitoria.
        Assert.Single(Linhas("sound: Derrota"));
        Assert.Empty(Linhas("sound: Vitoria"));
    }

    [Fact]
    public void A_cena_aparece_do_escuro()
    {
        foreach (string cena in new[] { "Menu", "Gameplay" })
        {
            Carregar(cena);
            Assert.Equal(1, GUI.color.a);
            Quadros(50);
            Assert.Equal(0, GUI.color.a, 3);
        }
    }

    [Fact]
    public void Os_fundos_correm_cada_um_na_sua_velocidade()
    {
        Carregar("Gameplay");
        Quadros(49);
        for (int i = 1; i <= 4; i++)
        {
            // Counting the load frame, 50 frames give offset 0.05·i, about 0.001·i per frame, so
            // Fundo4 runs four times as fast as Fundo1.
            Assert.Equal(0.05f * i, GameObject.Find("Fundo" + i).GetComponent<Renderer>().material.mainTextureOffset.x, 3);
        }
    }

    [Fact]
    public void O_aviao_volta_ao_inicio_numa_altura_ao_acaso()
    {
        Carregar("Gameplay");
        float x = Posicao("Aviao").x;
        Engine.Frame();
        Assert.Equal(x - 0.08f, Posicao("Aviao").x, 3);
        // After the load frame, 498 frames of 0.08 move the plane 39.84 units, past x -29.9;
        // within two more frames it is back near x 10 at a random height.
        Quadros(497);
        Assert.True(Posicao("Aviao").x < -29.9f);
        Quadros(2);
        Assert.InRange(Posicao("Aviao").x, 9.9f, 10);
        Assert.InRange(Posicao("Aviao").y, 3.5f, 9);
    }

    [Fact]
    public void O_carro_volta_com_o_som_e_uma_cor()
    {
        Carregar("Gameplay");
        Quadros(337);
        Assert.Equal(-12, Posicao("Carro").x);
        Assert.Equal(2, Linhas("sound: Carro").Length);
        Assert.Contains(new[] { "CarVermelho", "CarVerde", "CarRoxo" }, cor => Estado("Carro", cor));
    }

    [Fact]
    public void O_recorde_fica_para_o_proximo_inicio()
    {
        // A new folder starts with no PlayerPrefs.txt, so the second run sees only the record
        // saved by the first run.
        string pasta = Directory.CreateTempSubdirectory().FullName;
        Assert.Contains("Score: 1\nHighscore: 1", Iniciar(pasta, "partida.txt"));
        Assert.Contains("Score: 0\nHighscore: 1", Iniciar(pasta, "revanche.txt"));
    }

    [Fact]
    public void Velocidade_do_tiro_pelos_pontos_e_volta_a_June()
    {
        Carregar("Gameplay");
        // The shot's step follows the Score read on each frame: 5 gives 0.15, 6 and 12 give 0.2,
        // 13 gives 0.25 and 51 gives 0.3.
        foreach ((int pontos, float velocidade) in new[] { (5, 0.15f), (6, 0.2f), (12, 0.2f), (13, 0.25f), (51, 0.3f) })
        {
            PlayerPrefs.SetInt("Score", pontos);
            float x = Posicao("Tiro").x;
            Engine.Frame();
            Assert.Equal(x - velocidade, Posicao("Tiro").x, 3);
        }
        Quadros(60);
        Assert.Equal(Posicao("June").x, Posicao("Tiro").x);
    }

    [Fact]
    public void Velocidade_da_moeda_e_pontos_nunca_abaixo_de_zero()
    {
        Carregar("Gameplay");
        // The coin steps 0.075 at Score 12 and 0, and 0.1 at Score 13.
        foreach ((int pontos, float velocidade) in new[] { (12, 0.075f), (13, 0.1f), (0, 0.075f) })
        {
            PlayerPrefs.SetInt("Score", pontos);
            float x = Posicao("Moeda").x;
            Engine.Frame();
            Assert.Equal(x - velocidade, Posicao("Moeda").x, 3);
        }
        Input.fire1Held = true; // Jack sobe, longe das moedas que voltam
        PegarMoeda();
        Quadros(239);
        // 239 frames after the pickup frame the text still shows 1; the next frame takes it to 0,
        // and 245 more frames leave it at 0 rather than below.
        Assert.Equal(" 1", Texto("Pontos"));
        Engine.Frame();
        Assert.Equal(" 0", Texto("Pontos"));
        Quadros(245);
        Assert.Equal(" 0", Texto("Pontos"));
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
        Assert.True(Posicao("Passou").y < 6);
    }

    [Fact]
    public void GameOver_toca_vitoria_com_o_recorde_alcancado()
    {
        PlayerPrefs.SetInt("Score", 5);
        PlayerPrefs.SetInt("HighScore", 5);
        Carregar("GameOver");
        Quadros(5);
        Assert.Single(Linhas("sound: Vitoria"));
        Assert.Empty(Linhas("sound: Derrota"));
    }

    [Fact]
    public void Video_pulado_ou_falho_leva_ao_GameOver_com_o_recorde()
    {
        // null leaves the stub's default result, Failed.
        foreach (ShowResult? fim in new ShowResult?[] { ShowResult.Skipped, null })
        {
            PlayerPrefs.DeleteAll();
            PerderAsVidas();
            PlayerPrefs.SetInt("Score", 3);
            Advertisement.nextResult = fim;
            Clicar(640, 360);
            Engine.Frame();
            Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
            Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
        }
    }

    [Fact]
    public void O_terceiro_tiro_acaba_a_corrida()
    {
        Carregar("Gameplay");
        Jogar(0, () => Golpes() == 2);
        Assert.Equal("n", PlayerPrefs.GetString("Over"));
        Jogar(0, () => Golpes() == 3);
        Assert.Equal("s", PlayerPrefs.GetString("Over"));
        Engine.Frame();
        Assert.Equal(Posicao("June").x + 15, Posicao("Tiro").x);
        Assert.Equal(new Vector3(9, 7, -6), Posicao("Moeda"));
    }

    [Fact]
    public void Clique_no_vazio_nao_faz_nada()
    {
        Carregar("Menu");
        // (100, 100) is world (-7.5, about -3.6), where no button lies.
        Clicar(100, 100);
        Engine.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(-6, Posicao("Painel").x);
        Assert.Equal(1, AudioListener.volume);
        PerderAsVidas();
        Clicar(100, 100);
        Assert.DoesNotContain("video", saida.ToString());
    }

    /// <summary>
    /// Queues the scene, then runs the frame that builds it, calls every Start and runs one Update.
    /// </summary>
    static void Carregar(string cena)
    {
        SceneManager.LoadScene(cena);
        Engine.Frame();
    }

    static void Quadros(int quantos)
    {
        for (int i = 0; i < quantos; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The engine clears mouseButton0Down at the end of the frame, so each click lasts exactly one
    /// frame.
    /// </summary>
    static void Clicar(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseButton0Down = true;
        Engine.Frame();
    }

    // Segura Fire1 enquanto Jack está abaixo da altura, até a condição (ou 2000 quadros).
    static void Jogar(float altura, Func<bool> ate)
    {
        // The condition is checked before each frame, so a condition already true runs no frames;
        // the 2000 cap ends a condition that never holds.
        for (int i = 0; i < 2000 && !ate(); i++)
        {
            // Fire1 is decided again each frame, so Jack rises while below altura and falls above
            // it, hovering near that height.
            Input.fire1Held = Posicao("Jack").y < altura;
            Engine.Frame();
        }
        Input.fire1Held = false;
    }

    static void PerderAsVidas()
    {
        Carregar("Gameplay");
        Jogar(0, () => Golpes() == 3);
    }

    static void PegarMoeda()
    {
        // Placing the coin 0.5 right of Jack keeps the 1 × 1 boxes overlapping; the -6 added to
        // Jack's z of 0 gives the coin back its own z.
        GameObject.Find("Moeda").transform.position = Posicao("Jack") + new Vector3(0.5f, 0, -6);
        Engine.Frame();
    }

    static int Golpes()
    {
        // A heart at exactly y 10 counts as lost, so the result runs from 0 to 3.
        return new[] { "Vida1", "Vida2", "Vida3" }.Count(vida => Posicao(vida).y == 10);
    }

    static Vector3 Posicao(string nome)
    {
        return GameObject.Find(nome).transform.position;
    }

    static string Texto(string nome)
    {
        return GameObject.Find(nome).GetComponent<Text>().text;
    }

    static bool Estado(string nome, string estado)
    {
        return GameObject.Find(nome).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(estado);
    }

    string[] Linhas(string linha)
    {
        return saida.ToString().Split('\n').Where(l => l == linha).ToArray();
    }

    // O jogo numa pasta de trabalho, como o comando de início do README, com a entrada de example/.
    static string Iniciar(string pasta, string entrada)
    {
        ProcessStartInfo inicio = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"));
        inicio.WorkingDirectory = pasta;
        inicio.RedirectStandardInput = true;
        inicio.RedirectStandardOutput = true;
        Process jogo = Process.Start(inicio);
        // The input file comes from the example folder, four levels above the test's base
        // directory.
        jogo.StandardInput.Write(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../example", entrada)));
        // Closing input makes the game's ReadLine return null and ends its loop; without this,
        // ReadToEnd would wait forever.
        jogo.StandardInput.Close();
        // Output is read to the end before WaitForExit, so a full pipe cannot block the game.
        string impresso = jogo.StandardOutput.ReadToEnd();
        jogo.WaitForExit();
        return impresso;
    }
}
