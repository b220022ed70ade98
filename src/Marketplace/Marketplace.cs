public partial class Marketplace
{
}
