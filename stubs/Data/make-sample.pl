#!/usr/bin/perl
# Writes sample.mmdb, a stand-in for the GeoIP2/GeoLite2 Country database that users download
# themselves, with a few documentation networks. Needs Debian's libmaxmind-db-writer-perl.
use strict;
use warnings;
use MaxMind::DB::Writer::Tree;

my %types = (country => 'map', names => 'map', iso_code => 'utf8_string', en => 'utf8_string');
my $tree = MaxMind::DB::Writer::Tree->new(
  ip_version               => 6,
  record_size              => 24,
  database_type            => 'GeoIP2-Country',
  languages                => ['en'],
  description              => { en => 'Sample country database' },
  remove_reserved_networks => 0,
  map_key_type_callback    => sub { $types{ $_[0] } },
);
$tree->insert_network('192.0.2.0/24', { country => { iso_code => 'SE', names => { en => 'Sweden' } } });
$tree->insert_network('2001:db8::/32', { country => { iso_code => 'NO', names => { en => 'Norway' } } });
# One record lacks names.en, the other lacks iso_code.
$tree->insert_network('198.51.100.0/24', { country => { iso_code => 'DK' } });
$tree->insert_network('203.0.113.0/24', { country => { names => { en => 'Finland' } } });

open my $fh, '>:raw', 'sample.mmdb' or die $!;
$tree->write_tree($fh);
close $fh;
