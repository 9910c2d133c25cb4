// Stand-in for the Soomla store plugin: only named in using lines, so its namespace is empty.
namespace Soomla.Store { }
