namespace Activator
{
    /// <summary>
    /// Results of RegHandler's save and delete calls: 0 is success, 1 any failure.
    /// </summary>
    public static class REvementLogResult
    {
        public const int Success = 0;
    }
}
