/*
 * Pairs a model type name with data that is created eagerly through new T().
 */
namespace PRIVERIO.Client.CommonServices.Models
{
    public class PolicyData<T>
        where T : new()
    {
        public string ModelType { get; set; } = string.Empty;
        public T Data { get; set; } = new();
    }
}
