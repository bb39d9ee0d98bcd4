// Stands in for the Third Person Controller add-on namespace TPCUGamePlayerPrefs: the tutorial scripts import
// it but use none of its types, so the namespace is only declared.
namespace TPCUGamePlayerPrefs
{
}
