namespace ColorCols.Entidade
{
    /// <summary>
    /// Cores das peças do jogo
    /// </summary>
    public enum CorPeca
    {
        Amarela,
        Azul,
        Laranja,
        Roxa,
        Verde,
        Vermelha
    }
}
