#!/bin/sh
# Creates the site's database (default: ybbqycms.mdb beside this script) from schema.sql and
# seed.sql when it is missing. Usage: createdb.sh [database file]
set -e
dir=$(cd "$(dirname "$0")" && pwd)
db=${1:-$dir/ybbqycms.mdb}
[ -e "$db" ] && exit 0
rm -f "$db.tmp"
cat "$dir/schema.sql" "$dir/seed.sql" | sqlite3 -bail "$db.tmp"
mv "$db.tmp" "$db"
