// Namespace WiffReadWrapper names in a using directive and that holds none of the types it uses.
namespace ErrorResources { }
